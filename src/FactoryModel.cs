/*
 * Caches the factory state from rec_get_factroy_inf and keeps it in step with replies to mint,
 * pot, collect, buy-mint and fix requests. Request methods only send messages. The handlers patch
 * factoryData in place, dispatch factory_get_info_update and refresh the bean resource view.
 * Handlers other than Rec_get_factroy_inf read factoryData without a null check, so the info reply
 * has to arrive first. check_mask bits 1 and 2 are one-shot flags that let the clean-list and info
 * replies set their bubbles once.
 */
using protobuf;
using System.Collections.Generic;
using UnityEngine;

public class FactoryModel : Singleton<FactoryModel>
{
	public uint check_mask = 0u;

	public rec_get_factroy_inf factoryData;

	/// <summary>
	/// Adds a per-pollution step to a base value and caps the result at 100. Example: base 20, step
	/// 15 and pollution 6 give 110, which is returned as 100. factoryData must already be loaded.
	/// </summary>
	public int getServerCost()
	{
		int num = Configtb_system_param.FactoryServerBase + Configtb_system_param.FactoryServerAdd * this.factoryData.nPollute;
		if (num > 100)
		{
			num = 100;
		}
		return num;
	}

	/// <summary>
	/// Returns the exp needed to go from the current level to the next, as the difference of the
	/// two rows' exp in tb_casting_workshop. It returns 0 without data, or when nLevel equals the
	/// table's row count. Example: level 2 at exp 300 and level 3 at exp 450 give 150.
	/// </summary>
	public int getNextLevelExp()
	{
		int result = 0;
		bool flag = this.factoryData == null;
		int result2;
		if (flag)
		{
			result2 = result;
		}
		else
		{
			Configtb_casting_workshop config = ConfigManager.GetConfig<Configtb_casting_workshop>();
			int num = config.m_dataArr.Length;
			if (this.factoryData.nLevel == num)
			{
				result2 = result;
			}
			else
			{
				Configtb_casting_workshopLine line = config.GetLine(this.factoryData.nLevel);
				Configtb_casting_workshopLine line2 = config.GetLine(this.factoryData.nLevel + 1);
				result = line2.exp - line.exp;
				result2 = result;
			}
		}
		return result2;
	}

	public void getFactoryInfo()
	{
		NetLayer.Send(new req_get_factroy_inf());
	}

	private static void Rec_get_factroy_inf(rec_get_factroy_inf data)
	{
		if (ProtoBufUtil.CheckNcode((uint)data.nCode, false))
		{
			Singleton<FactoryModel>.Instance.factoryData = data;
			GameDispatcher.Dispatch("factory_get_info_update");
			// Bit 2 is cleared after FactoryCollect is set from whether any cached gold is
			// waiting.
			if ((Singleton<FactoryModel>.Instance.check_mask & 2u) > 0u)
			{
				Singleton<FactoryModel>.Instance.check_mask |= 2u;
				Singleton<FactoryModel>.Instance.check_mask ^= 2u;
				BubbleManager.SetBubble("FactoryCollect", Singleton<FactoryModel>.Instance.factoryData.nCacheGold > 0, true);
			}
		}
	}

	public void beginMint(int factoryLevel)
	{
		NetLayer.Send(new req_begin_mint
		{
			nType = factoryLevel
		});
	}

	private static void Rec_begin_mint(rec_begin_mint data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			Driver.SendLogServer(3201, "铸币次数", new object[0]);
			// Overwrites the first nMintingList.Count mint slots by index, so nMintInf must hold
			// at least that many entries.
			int count = data.nMintingList.Count;
			for (int i = 0; i < count; i++)
			{
				CFactoryMintInf cFactoryMintInf = Singleton<FactoryModel>.Instance.factoryData.nMintInf[i];
				cFactoryMintInf.nBuy = data.nMintingList[i].nBuy;
				cFactoryMintInf.nLeftTime = data.nMintingList[i].nLeftTime;
				cFactoryMintInf.nMintLvl = data.nMintingList[i].nMintLvl;
				cFactoryMintInf.nSta = data.nMintingList[i].nSta;
				Singleton<FactoryModel>.Instance.factoryData.nMintInf[i] = cFactoryMintInf;
			}
		}
		// The dispatch and the resource refresh run even when the code check fails.
		GameDispatcher.Dispatch("factory_get_info_update");
		UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, default(Vector3));
	}

	private static void Rec_mint_finish(rec_mint_finish data)
	{
		// Fetches the info again only while the factory panel is open. The collect bubble is lit
		// either way.
		if (UIManager.IsOpen<PanelFactory>())
		{
			Singleton<FactoryModel>.Instance.getFactoryInfo();
		}
		BubbleManager.SetBubble("FactoryCollect", true, true);
	}

	public void beginPot(int factoryLevel)
	{
		NetLayer.Send(new req_begin_pot
		{
			nType = factoryLevel
		});
	}

	private static void Rec_begin_pot(rec_begin_pot data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			Singleton<FactoryModel>.Instance.factoryData.nCacheBeans = data.nCacheBeans;
			UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, default(Vector3));
		}
	}

	public void collecte(int type)
	{
		NetLayer.Send(new req_factory_collecte
		{
			nType = type
		});
	}

	private static void Rec_factory_collecte(rec_factory_collecte data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			// Type 1 clears the cached gold and its bubble. Type 2 clears the cached beans.
			if (data.nType == 1)
			{
				Singleton<FactoryModel>.Instance.factoryData.nCacheGold = 0;
				if (BubbleManager.HasBubble("FactoryCollect"))
				{
					BubbleManager.SetBubble("FactoryCollect", false, true);
				}
			}
			else
			{
				if (data.nType == 2)
				{
					Singleton<FactoryModel>.Instance.factoryData.nCacheBeans = 0;
				}
			}
		}
	}

	public void buyMint()
	{
		NetLayer.Send(new req_buy_mint());
	}

	private static void Rec_buy_mint(rec_buy_mint data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			// Appends a bought slot locally, with nBuy true and nSta 3, instead of fetching the
			// info again.
			Singleton<FactoryModel>.Instance.factoryData.nMintInf.Add(new CFactoryMintInf
			{
				nBuy = true,
				nSta = 3
			});
		}
		GameDispatcher.Dispatch("factory_get_info_update");
		UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, default(Vector3));
	}

	public void factoryFix()
	{
		NetLayer.Send(new req_factory_fix());
	}

	private static void Rec_factory_fix(rec_factory_fix data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, false))
		{
			// Damage and fix cost are reset locally on a good code.
			Singleton<FactoryModel>.Instance.factoryData.nDamage = 0;
			Singleton<FactoryModel>.Instance.factoryData.nFixCost = 0;
			UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, default(Vector3));
		}
	}

	public void getHelpList()
	{
		NetLayer.Send(new req_get_help_list());
	}

	private static void Rec_get_help_list(rec_get_help_list data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			// Opens the request panel with the help list in factory mode.
			UIManager.PopPanel<PanelRequest>(new object[]
			{
				data,
				EnumPanelRequestType.factory
			}, true, null, LayerType.POP, 0.75f);
		}
	}

	public void askForHelp(List<string> list)
	{
		// All selected uids go out in a single request.
		req_ask_for_help req_ask_for_help = new req_ask_for_help();
		req_ask_for_help.nUID.AddRange(list);
		NetLayer.Send(req_ask_for_help);
	}

	private static void Rec_ask_for_help(rec_ask_for_help data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			TipsManager.Instance.showTips("您成功发送请求", default(Vector4), default(Vector2));
		}
	}

	private static void Rec_cleaning_tip(rec_cleaning_tip rmo)
	{
		// A pushed clean tip always lights FactoryClean.
		BubbleManager.SetBubble("FactoryClean", true, true);
	}

	public void GetCleanList()
	{
		NetLayer.Send(new req_get_clean_list());
	}

	private static void Rec_get_clean_list(rec_get_clean_list rmo)
	{
		// Bit 1 gates the bubble and is cleared with the same |= then ^= pair used for bit 2.
		if ((Singleton<FactoryModel>.Instance.check_mask & 1u) > 0u)
		{
			Singleton<FactoryModel>.Instance.check_mask |= 1u;
			Singleton<FactoryModel>.Instance.check_mask ^= 1u;
			BubbleManager.SetBubble("FactoryClean", rmo.nHelpList.Count > 0, true);
		}
	}
}
