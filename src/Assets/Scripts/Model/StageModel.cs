using protobuf;

public class StageModel : Singleton<StageModel> {

	public rec_get_stage_inf stageData = new rec_get_stage_inf();
	public Configtb_rank cfgStage;

	/// <summary>
	/// 重置段位
	/// </summary>
	public void ReqResetStage()
	{
		NetLayer.Send(new req_reset_stage());
	}

	/// <summary>
	/// 请求段位英雄榜
	/// </summary>
	public void ReqGetHeroRank()
	{
		NetLayer.Send(new req_get_hero_rank());
	}

	/// <summary>
	/// 请求段位信息
	/// </summary>
	public void ReqGetStageInf()
	{
		NetLayer.Send(new req_get_stage_inf());
	}

	/// <summary>
	/// 请求段位免费奖励
	/// </summary>
	public void ReqGetStageFreeReward()
	{
		NetLayer.Send(new req_get_stage_free_reward());
	}

	/// <summary>
	/// 回复重置段位
	/// </summary>
	/// <param name="data"></param>
	static void Rec_reset_stage(rec_reset_stage data)
	{
	}


	/// <summary>
	/// 回复段位英雄榜
	/// </summary>
	/// <param name="data"></param>
	static void Rec_get_hero_rank(rec_get_hero_rank data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode))
		{
			// Success with an empty list shows a tip instead of the panel. A failure code shows
			// nothing here.
			if (data.nHeroInf.Count == 0)
			{
				TipsManager.Instance.showTips("暂无英雄榜");
				return;
			}
			UIManager.PopPanel<PanelStageHero>(new object[] { data });
		}
	}

	/// <summary>
	/// 回复段位信息
	/// </summary>
	/// <param name="data"></param>
	static void Rec_get_stage_inf(rec_get_stage_inf data)
	{
		// Each reply replaces the whole object. The initial empty instance keeps stageData
		// non-null before the first reply.
		Singleton<StageModel>.Instance.stageData = data;
	}

	/// <summary>
	/// 段位结算显示
	/// </summary>
	/// <param name="data"></param>
	static void Rec_stage_result(rec_stage_result data)
	{
		// The result panel opens without checking a reply code.
		UIManager.PopPanel<PanelStageResult>(new object[] { data });
	}

}
