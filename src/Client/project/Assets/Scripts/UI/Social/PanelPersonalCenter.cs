/*
 * Shows a player's profile in one panel with three tabs: a main page with identity, social counts
 * and club, a photo album, and game statistics. OnShow takes a KeyValue of player ID and UID, an
 * optional cached player record and an optional starting tab. It clears every per-show cache,
 * switches to that tab, and then either asks SocialModel for the player record or reuses the one
 * passed in. Rec_get_other_player_inf stores the record and requests only the current tab's data.
 * The other Rec_ methods fill the caches (_social_data, _photo_data, _game_data) or patch them
 * after an action. Each Update*Frame method redraws only while its frame is current and both _data
 * and its own cache are set, so replies that arrive for a hidden tab are stored and drawn when
 * that tab is opened.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelPersonalCenter : BasePanel
{
	/// <summary>
	/// Most pictures a player may hold. The add-photo handler blocks uploads at this count, and the
	/// photo frame shows it as the denominator of "n/10".
	/// </summary>
	public const int PHOTO_UPPER = 10;

	/// <summary>
	/// Registers the prefab path, the scale tween and the atlas and UI resources to preload before
	/// Init runs.
	/// </summary>
	public PanelPersonalCenter()
	{
		base.SetTextureMask(true);
		base.SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		base.SetPanelPrefabPath("UI/Social/PanelPersonalCenter");
		this.AddPreLoadRes("Atlas/Stage", EResType.Atlas);
		this.AddPreLoadRes("UI/Social/PanelPersonalCenter", EResType.UI);
	}

	/// <summary>
	/// Caches every widget the panel uses, found by fixed paths under "frame". All three frames
	/// start hidden so that SwitchToFrame is the only thing that shows one. Each list's "Render"
	/// child is a template: it is hidden and handed to its DataGrid as the item renderer.
	/// autoSelectFirst is turned off so that a grid does not raise a selection on its own.
	/// </summary>
	public override void Init()
	{
		Transform transform = base.transform.Find("frame");
		this._main_frame = transform.Find("main_frame");
		this._photo_frame = transform.Find("photo_frame");
		this._game_frame = transform.Find("game_frame");
		this._main_tog = transform.Find("tab/main").GetComponent<Toggle>();
		this._photo_tog = transform.Find("tab/photo").GetComponent<Toggle>();
		this._game_tog = transform.Find("tab/game").GetComponent<Toggle>();
		this._close_btn = transform.Find("btnClose").GetComponent<Button>();
		ExtendFuncHelper.TrySetActive(this._main_frame.gameObject, false);
		ExtendFuncHelper.TrySetActive(this._photo_frame.gameObject, false);
		ExtendFuncHelper.TrySetActive(this._game_frame.gameObject, false);
		transform = this._main_frame;
		this._role_head = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
		this._location_txt = transform.Find("location/Text").GetComponent<Text>();
		this._sex = transform.Find("sex").GetComponent<Image>();
		this._name_txt = transform.Find("name").GetComponent<Text>();
		this._stage_txt = transform.Find("stage").GetComponent<Text>();
		this._voice_trans = (transform.Find("voice") as RectTransform);
		this._voice_txt = transform.Find("voice/Text").GetComponent<Text>();
		this._voice_desc_txt = transform.Find("voice/desc_txt").GetComponent<Text>();
		this._voice_btn = transform.Find("voice_btn").GetComponent<Button>();
		this._edit_btn = transform.Find("edit_btn").GetComponent<Button>();
		this._auth_btn = transform.Find("auth_btn").GetComponent<Button>();
		this._follow_btn = transform.Find("follow_btn").GetComponent<Button>();
		this._chat_btn = transform.Find("chat_btn").GetComponent<Button>();
		this._black_btn = transform.Find("black_btn").GetComponent<Button>();
		this._club_go = transform.Find("club").gameObject;
		this._club_txt = transform.Find("club/Text").GetComponent<Text>();
		this._sign_txt = transform.Find("sign_txt").GetComponent<Text>();
		this._social_txt = transform.Find("social_txt").GetComponent<Text>();
		this._socialFollow_txt = transform.Find("socialFollow_txt").GetComponent<Text>();
		this._bean_txt = transform.Find("bean/Text").GetComponent<Text>();
		this._like = transform.Find("social/like").gameObject;
		this._likeGo_1 = transform.Find("social/like/image_1").gameObject;
		this._likeGo_2 = transform.Find("social/like/image_2").gameObject;
		this._like_tween = transform.Find("social/like/image").GetComponent<Image>();
		// The like-tween image stays hidden until Rec_relation_like plays its float-up animation.
		ExtendFuncHelper.TrySetActive(this._like_tween.gameObject, false);
		this._like_num = transform.Find("social/like/like_num").GetComponent<Text>();
		this._more_btn = transform.Find("social/more").GetComponent<Button>();
		GameObject gameObject = transform.Find("social/recent/content/Render").gameObject;
		ExtendFuncHelper.TrySetActive(gameObject.gameObject, false);
		this._recent_like_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("social/recent/content").gameObject);
		this._recent_like_dg.autoSelectFirst = false;
		this._recent_like_dg.SetItemRender(gameObject, typeof(PersonalLikeRecordItem));
		this._recent_like_dg.onItemSelected = new DataGrid.OnDataGridItemSelect(this.OnLikeSelected);
		this._exp_trans = transform.Find("exp");
		this._exp_value = transform.Find("exp/Image").GetComponent<Image>();
		this._exp_txt = transform.Find("exp/Text").GetComponent<Text>();
		this._id_txt = transform.Find("id/Text").GetComponent<Text>();
		this._lvl_txt = transform.Find("lvl").GetComponent<Text>();
		this._charm_txt = transform.Find("charm/Text").GetComponent<Text>();
		this._score_txt = transform.Find("score/Text").GetComponent<Text>();
		this._flower_txt = transform.Find("flower/Text").GetComponent<Text>();
		this._medal_txt = transform.Find("medal/Text").GetComponent<Text>();
		this._girlVIP = transform.Find("girlVIP").gameObject;
		this._vipImg = transform.Find("vip_btn").GetComponent<Image>();
		this._vipTxt = transform.Find("vip_btn/Text").GetComponent<Text>();
		this._vipOutLine = transform.Find("vip_btn/Text").GetComponent<Outline>();
		transform = this._photo_frame;
		this._pf_photo_img = transform.Find("photo").GetComponent<RawImage>();
		this._pf_photo_loading = transform.Find("loading").GetComponent<Image>();
		this._pf_tips_txt = transform.Find("tips_txt").GetComponent<Text>();
		this._pf_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
		this._pf_info_txt = transform.Find("info_txt").GetComponent<Text>();
		this._pf_del_btn = transform.Find("del_btn").GetComponent<Button>();
		this._pf_like_btn = transform.Find("like").GetComponent<Button>();
		this._pf_flowerGo = transform.Find("flower").gameObject;
		this._pf_look = transform.Find("look");
		this._pf_add_btn = transform.Find("add_photo").GetComponent<Button>();
		gameObject = transform.Find("photo_list/content/Render").gameObject;
		gameObject = transform.Find("photo_list/content/Render").gameObject;
		ExtendFuncHelper.TrySetActive(gameObject.gameObject, false);
		this._pf_photo_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("photo_list/content").gameObject);
		this._pf_photo_dg.autoSelectFirst = false;
		this._pf_photo_dg.SetItemRender(gameObject, typeof(PersonalPhotoItem));
		transform = this._game_frame;
		this._gf_dice_avatar = transform.Find("data/dice_avatar").GetComponent<Image>();
		this._img_pointIcon = transform.Find("data/dice_point").GetComponent<Image>();
		this._gf_round_txt = transform.Find("data/round/Text").GetComponent<Text>();
		this._gf_rate_txt = transform.Find("data/rate/Text").GetComponent<Text>();
		this._gf_cont_txt = transform.Find("data/cont/Text").GetComponent<Text>();
		this._gf_highest_txt = transform.Find("data/highest/Text").GetComponent<Text>();
		gameObject = transform.Find("data/achieve_list/content/Render").gameObject;
		ExtendFuncHelper.TrySetActive(gameObject.gameObject, false);
		this._gf_achieve_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("data/achieve_list/content").gameObject);
		this._gf_achieve_dg.autoSelectFirst = false;
		this._gf_achieve_dg.SetItemRender(gameObject, typeof(PersonalAchieveItem));
		this._dataGo = transform.Find("data").gameObject;
		this._gameGo = transform.Find("game").gameObject;
		gameObject = transform.Find("game/game_list/content/Render").gameObject;
		ExtendFuncHelper.TrySetActive(gameObject.gameObject, false);
		this._game_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("game/game_list/content").gameObject);
		this._game_dg.autoSelectFirst = false;
		this._game_dg.SetItemRender(gameObject, typeof(GameItem));
		this._data_btn = transform.Find("TabBtn/data_btn").GetComponent<Toggle>();
		this._game_btn = transform.Find("TabBtn/game_btn").GetComponent<Toggle>();
		this._game_desc = transform.Find("game/desc").GetComponent<Text>();
		// Empty-state text for the match list. OnGameBtnClick and UpdateGameFrame show it when
		// there are no stage records.
		this._game_desc.text = "你还没有参加过赛事，赶快去参加吧！";
		this._go_btn = transform.Find("game/desc/go_btn").GetComponent<Button>();
	}

	/// <summary>
	/// Wires clicks, grid selection, model events and resource mini-tips. The three tab handlers
	/// request their tab's data only while the matching cache is null. OnShow nulls every cache, so
	/// each tab fetches at most once per showing unless a reply is pending.
	/// </summary>
	public override void InitEvent()
	{
		UGUIClickHandler.Get(this._close_btn.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			this.HidePanel(false);
		};
		UGUIClickHandler.Get(this._main_tog.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			this.SwitchToFrame(EPersonalFrame.MAIN);
			// Uses the ID and UID from _info, which Rec_get_other_player_inf overwrites with the
			// server's values.
			if (this._info != null && this._social_data == null)
			{
				Singleton<SocialModel>.Instance.ReqPersonalData(this._info.key, this._info.value);
			}
		};
		UGUIClickHandler.Get(this._photo_tog.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			this.SwitchToFrame(EPersonalFrame.PHOTO);
			if (this._info != null && this._photo_data == null)
			{
				Singleton<SocialModel>.Instance.ReqPersonalPhotoData(this._info.key);
			}
		};
		UGUIClickHandler.Get(this._game_tog.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			this.SwitchToFrame(EPersonalFrame.GAME);
			if (this._info != null && this._game_data == null)
			{
				Singleton<SocialModel>.Instance.ReqPersonalGameData(this._info.key);
			}
		};
		UGUIClickHandler.Get(this._vipImg.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnVIPClick);
		UGUIClickHandler.Get(this._role_head.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnAvatarClick);
		UGUIClickHandler.Get(this._follow_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnFollowBtnClick);
		UGUIClickHandler.Get(this._black_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnBlackBtnClick);
		UGUIClickHandler.Get(this._chat_btn.gameObject, 1f).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnChatBtnClick);
		UGUIClickHandler.Get(this._edit_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnEditBtnClick);
		UGUIClickHandler.Get(this._auth_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnAuthBtnClick);
		UGUIClickHandler.Get(this._voice_trans.gameObject, 1f).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnVoiceItemClick);
		// Editing the voice signature is allowed only on the player's own profile once social data
		// is loaded. It is refused during a battle. The stored signature string is decoded into
		// (voice key, seconds) and passed to the editor.
		UGUIClickHandler.Get(this._voice_btn.gameObject).onPointerClick += delegate(GameObject target, PointerEventData evt)
		{
			if (this._data == null || this._social_data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
			{
				return;
			}
			if (UIManager.IsBattle())
			{
				TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
				return;
			}
			KeyValue<string, int> keyValue = Singleton<SocialModel>.Instance.DecodeVoiceSign(this._social_data.nSignVoice);
			UIManager.PopPanel<PanelEditVoiceSign>(new object[]
			{
				keyValue.key,
				keyValue.value
			}, true, this, LayerType.POP, 0.5f);
		};
		// Editing the text signature has the same own-profile and battle checks, and passes the
		// current nSign to the editor.
		UGUIClickHandler.Get(this._sign_txt.gameObject).onPointerClick += delegate(GameObject target, PointerEventData evt)
		{
			if (this._data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
			{
				return;
			}
			if (UIManager.IsBattle())
			{
				TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
				return;
			}
			UIManager.PopPanel<PanelEditTextSign>(new object[]
			{
				this._data.nSign
			}, true, this, LayerType.POP, 0.5f);
		};
		UGUIClickHandler.Get(this._club_go.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnClubGOClick);
		UGUIClickHandler.Get(this._like).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnLikeBtnClick);
		UGUIClickHandler.Get(this._more_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnRecentItemClick);
		UGUIClickHandler.Get(this._girlVIP.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnVIPShowClick);
		UGUIClickHandler.Get(this._pf_del_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnPhotoDelBtnClick);
		UGUIClickHandler.Get(this._pf_like_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnPhotoLikeBtnClick);
		// Uploading a photo checks, in order: own profile, not in battle, album loaded, and fewer
		// than PHOTO_UPPER pictures. With 10 pictures already stored, the limit tip shows and no
		// editor opens.
		UGUIClickHandler.Get(this._pf_add_btn.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			if (this._data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
			{
				return;
			}
			if (UIManager.IsBattle())
			{
				TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
				return;
			}
			if (this._photo_data == null)
			{
				return;
			}
			if (this._photo_data.nPictures.Count >= PHOTO_UPPER)
			{
				TipsManager.Instance.showTips("上传图片已达到上限！", default(Vector4), default(Vector2));
				return;
			}
			UIManager.PopPanel<PanelUploadPhoto>(null, true, this, LayerType.POP, 0.5f);
		};
		// Selecting a grid item routes through OnPhotoSelected, which loads the large view.
		this._pf_photo_dg.onItemSelected = new DataGrid.OnDataGridItemSelect(this.OnPhotoSelected);
		// mainplayer_info_change mirrors the local player's changes into the cached record.
		// social_photo_updated refreshes the album.
		base.AddEventListener("mainplayer_info_change", new EventCallback(this.OnPlayerInfoChanged));
		this.AddEventListener<bool>("social_photo_updated", new EventCallback<bool>(this.UpdatePhoto));
		// Each resource counter on the main frame gets a mini-tip built on demand for its currency
		// type.
		MiniTipsManager.get(base.transform.Find("frame/main_frame/charm").gameObject).miniTipsDataFunc = ((GameObject go) => GameConst.GetResMiniTipsData(EnumMoney.charm));
		MiniTipsManager.get(base.transform.Find("frame/main_frame/score").gameObject).miniTipsDataFunc = ((GameObject go) => GameConst.GetResMiniTipsData(EnumMoney.teamScore));
		MiniTipsManager.get(base.transform.Find("frame/main_frame/flower").gameObject).miniTipsDataFunc = ((GameObject go) => GameConst.GetResMiniTipsData(EnumMoney.flower));
		MiniTipsManager.get(base.transform.Find("frame/main_frame/medal").gameObject).miniTipsDataFunc = ((GameObject go) => GameConst.GetResMiniTipsData(EnumMoney.medal));
		MiniTipsManager.get(base.transform.Find("frame/main_frame/bean").gameObject).miniTipsDataFunc = ((GameObject go) => GameConst.GetResMiniTipsData(EnumMoney.bean));
		UGUIClickHandler.Get(this._data_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnDataBtnClick);
		UGUIClickHandler.Get(this._game_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnGameBtnClick);
		UGUIClickHandler.Get(this._go_btn.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnGoBtnClick);
	}

	/// <summary>
	/// Opens the stage panel and closes this one so the player can go and join a match.
	/// </summary>
	private void OnGoBtnClick(GameObject target, PointerEventData evt)
	{
		UIManager.ShowPanel<PanelStage>(null);
		this.HidePanel(false);
	}

	/// <summary>
	/// Data sub-tab: shows the statistics block and hides the match list.
	/// </summary>
	private void OnDataBtnClick(GameObject target, PointerEventData evt)
	{
		ExtendFuncHelper.TrySetActive(this._dataGo, true);
		ExtendFuncHelper.TrySetActive(this._gameGo, false);
	}

	/// <summary>
	/// Match sub-tab: fills the list only when stage records exist. Otherwise, including when game
	/// data has not arrived, the empty-state text is shown instead.
	/// </summary>
	private void OnGameBtnClick(GameObject target, PointerEventData evt)
	{
		ExtendFuncHelper.TrySetActive(this._dataGo, false);
		ExtendFuncHelper.TrySetActive(this._gameGo, true);
		if (this._game_data != null && this._game_data.nStageData.Count > 0)
		{
			this._game_dg.Data = this._game_data.nStageData.ToArray();
			ExtendFuncHelper.TrySetActive(this._game_desc.gameObject, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._game_desc.gameObject, true);
		}
	}

	/// <summary>
	/// Resets the per-show state so that data from the last profile never leaks into this one.
	/// m_params is read by position: [0] is the KeyValue of player ID and UID, [1] is a cached
	/// player record, and [2] is the starting tab. Missing entries fall back to null, null and
	/// MAIN.
	/// </summary>
	public override void OnShow()
	{
		this._selected_photo = null;
		this._info = null;
		this._data = null;
		this._social_data = null;
		this._photo_data = null;
		this._game_data = null;
		EPersonalFrame type = EPersonalFrame.MAIN;
		if (base.HasParams())
		{
			this._info = ((base.m_params.Length <= 0) ? null : (base.m_params[0] as KeyValue<ulong, string>));
			this._data = ((base.m_params.Length <= 1) ? null : ((rec_get_other_player_inf)base.m_params[1]));
			// With only two params, the cast of 0 selects the first EPersonalFrame value as the
			// starting tab.
			type = (EPersonalFrame)((base.m_params.Length <= 2) ? 0 : ((EPersonalFrame)base.m_params[2]));
		}
		// Switching before any data exists just shows the frame. Its Update*Frame call returns
		// early until replies fill the caches.
		this.SwitchToFrame(type);
		if (this._info != null)
		{
			// The passed record is reused when either its player ID or its UID matches _info. A
			// fresh request is made only when both differ or no record was passed. For example,
			// _info (42, "u9") with a record whose ID is 42 and UID is "u7" is reused.
			if (this._data == null || (this._data.nPlayerID != this._info.key && this._data.nUID != this._info.value))
			{
				Singleton<SocialModel>.Instance.ReqPersonalInfo(this._info.key, this._info.value);
			}
			else
			{
				this.Rec_get_other_player_inf(this._data);
			}
		}
	}

	/// <summary>
	/// Emptying the photo grid on hide releases its items. The next showing rebuilds the list from
	/// freshly requested data.
	/// </summary>
	public override void OnHide()
	{
		if (this._pf_photo_dg != null)
		{
			this._pf_photo_dg.Data = new object[0];
		}
	}

	public override void OnBack()
	{
	}

	public override void OnDestroy()
	{
	}

	/// <summary>
	/// Spins the loading indicator at one full turn per second (negative z, so clockwise) while the
	/// photo frame shows a picture that is still loading.
	/// </summary>
	public override void Update()
	{
		if (this._current_frame != this._photo_frame || this._selected_photo == null)
		{
			return;
		}
		if (this._pf_photo_loading.gameObject.activeSelf)
		{
			this._pf_photo_loading.transform.Rotate(0f, 0f, -360f * Time.deltaTime, Space.Self);
		}
	}

	private void OnVIPShowClick(GameObject target, PointerEventData evt)
	{
		UIManager.PopPanel<PanelGirlAuthenShow>(null, false, null, LayerType.POP, 0.75f);
	}

	/// <summary>
	/// A recent-like entry opens that player's home page, keyed by player ID with no UID.
	/// </summary>
	private void OnLikeSelected(object render_data)
	{
		CCenerIcon ccenerIcon = render_data as CCenerIcon;
		if (ccenerIcon != null)
		{
			UIManager.PopPanel<PanelPersonalHomePage>(new object[]
			{
				new KeyValue<ulong, string>((ulong)((long)ccenerIcon.nPlayerID), null)
			}, true, null, LayerType.POP, 0.75f);
		}
	}

	/// <summary>
	/// Runs on mainplayer_info_change, only while this panel shows the local player. It copies VIP,
	/// nickname, sex and icon into _data, and medals and flowers into _social_data when present,
	/// then redraws the main frame.
	/// </summary>
	private void OnPlayerInfoChanged()
	{
		if (this._data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			return;
		}
		this._data.nVip = PlayerSystem.playerData.nVip;
		this._data.nName = PlayerSystem.playerData.nNick;
		this._data.nSex = (int)PlayerSystem.playerData.nSex;
		this._data.nIcon = PlayerSystem.playerData.nIcon;
		if (this._social_data != null)
		{
			this._social_data.nMedal = PlayerSystem.playerData.nMedal;
			this._social_data.nFlowers = (int)PlayerSystem.playerData.nFlower;
		}
		this.UpdateMainFrame();
	}

	/// <summary>
	/// Toggles the local player's like on the selected photo. If nMyLike is already set, a cancel
	/// request is sent instead of a like. Rec_do_picture updates the count and icon when the reply
	/// arrives.
	/// </summary>
	private void OnPhotoLikeBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._selected_photo == null)
		{
			return;
		}
		if (this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			TipsManager.Instance.showTips("不能为自己点赞哦！", default(Vector4), default(Vector2));
			return;
		}
		if (this._selected_photo.nMyLike)
		{
			Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.Cancel_Like, this._selected_photo.nURL, this._data.nPlayerID);
		}
		else
		{
			Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.Like, this._selected_photo.nURL, this._data.nPlayerID);
		}
	}

	/// <summary>
	/// Only the owner can delete, and only outside battle. The delete request is sent after the
	/// confirm dialog is accepted, using the photo selected at that moment.
	/// </summary>
	private void OnPhotoDelBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._selected_photo == null || this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			return;
		}
		if (UIManager.IsBattle())
		{
			TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
			return;
		}
		UIManager.ShowTipPanel("确定要删除这张照片吗？", delegate()
		{
			Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.Delete, this._selected_photo.nURL, 0uL);
		}, null, true, true, null, null, 0f, false);
	}

	/// <summary>
	/// Draws the large view for one picture. A null picture or a zero nURL hides every control.
	/// Otherwise the review label shows nothing for nPass 1, a rejected label for -1 and an
	/// in-review label for any other value. Like and view counters appear only for approved
	/// pictures, and delete appears only for the owner. The image stays hidden behind the spinner
	/// until OnLoadPhotoCompleted.
	/// </summary>
	private void UpdateCurrentPhoto(CPictureInf value)
	{
		this._selected_photo = value;
		if (this._selected_photo == null || this._selected_photo.nURL == 0uL)
		{
			this._pf_info_txt.text = "";
			ExtendFuncHelper.TrySetActive(this._pf_like_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._pf_look.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._pf_del_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._pf_photo_loading.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._pf_photo_img.gameObject, false);
		}
		else
		{
			this._pf_info_txt.text = ((this._selected_photo.nPass == 1) ? "" : ((this._selected_photo.nPass == -1) ? "不通过" : "审核中"));
			ExtendFuncHelper.TrySetActive(this._pf_del_btn.gameObject, this._data.nPlayerID == PlayerSystem.PlayerID);
			ExtendFuncHelper.TrySetActive(this._pf_like_btn.gameObject, this._selected_photo.nPass == 1);
			ExtendFuncHelper.TrySetActive(this._pf_look.gameObject, this._selected_photo.nPass == 1);
			if (this._pf_like_btn.gameObject.activeSelf)
			{
				if (this._selected_photo.nMyLike)
				{
					ExtendFuncHelper.SetSprite(this._pf_like_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common", "icon_like_1"), "");
				}
				else
				{
					ExtendFuncHelper.SetSprite(this._pf_like_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common", "icon_like_"), "");
				}
				this._pf_like_btn.transform.Find("Text").GetComponent<Text>().text = this._selected_photo.nLikes.ToString();
			}
			if (this._pf_look.gameObject.activeSelf)
			{
				this._pf_look.transform.Find("Text").GetComponent<Text>().text = this._selected_photo.nWatch.ToString();
			}
			ExtendFuncHelper.TrySetActive(this._pf_photo_loading.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._pf_photo_img.gameObject, false);
			string text = this._selected_photo.nRealUrl;
			if (!string.IsNullOrEmpty(text))
			{
				// Removes a trailing "~WIDTHxHEIGHT" size suffix that sits before the query or at
				// the end, so the full-size image loads. For example, "pic~120x90?v=1" becomes
				// "pic?v=1", and "pic~64x64" becomes "pic".
				text = Regex.Replace(text, "~\\d+x\\d+(?=\\?|$)", "");
			}
			Logger.Log("[PanelPersonalCenter]: UpdateCurrentPhoto, url={0}", new object[]
			{
				text
			});
			ResourceManager.LoadCustomRoleIcon(text, new Action<ResourceItem>(this.OnLoadPhotoCompleted));
		}
	}

	/// <summary>
	/// Clicking the picture that is already selected does nothing. The check is by reference, so a
	/// rebuilt list with new objects still redraws. Viewing another player's photo also sends a SEE
	/// operation with the owner's ID.
	/// </summary>
	private void OnPhotoSelected(object render_data)
	{
		CPictureInf selected_photo = this._selected_photo;
		this._selected_photo = (render_data as CPictureInf);
		if (this._selected_photo != null && selected_photo == this._selected_photo)
		{
			return;
		}
		this.UpdateCurrentPhoto(this._selected_photo);
		if (this._selected_photo != null && this._data != null && this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.SEE, this._selected_photo.nURL, this._data.nPlayerID);
		}
	}

	/// <summary>
	/// The load is asynchronous. If the user has left the photo frame meanwhile, the result is
	/// dropped and the spinner state is left as it was.
	/// </summary>
	private void OnLoadPhotoCompleted(ResourceItem res)
	{
		if (this._current_frame != this._photo_frame)
		{
			return;
		}
		ExtendFuncHelper.TrySetActive(this._pf_photo_loading.gameObject, false);
		ExtendFuncHelper.TrySetActive(this._pf_photo_img.gameObject, true);
		this._pf_photo_img.texture = (res.MainAsset as Texture);
	}

	/// <summary>
	/// Opens the full like history, keyed by this profile's UID.
	/// </summary>
	private void OnRecentItemClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null)
		{
			return;
		}
		UIManager.PopPanel<PanelLikeRecord>(new object[]
		{
			this._data.nUID
		}, true, null, LayerType.POP, 0.75f);
	}

	/// <summary>
	/// The first like each day is sent directly. After that, the cost is LikeCost[1] raised to the
	/// number of likes already given today, so LikeCost[1] = 2 with two likes given costs 2^2 = 4
	/// diamonds. With too few diamonds the dialog offers recharge. Otherwise it asks for
	/// confirmation and then sends the like. Liking one's own profile only shows a tip.
	/// </summary>
	private void OnLikeBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null)
		{
			return;
		}
		if (this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			TipsManager.Instance.showTips("不要太自恋了哟！", default(Vector4), default(Vector2));
			return;
		}
		if (this._myLikeToday > 0)
		{
			List<int> likeCost = Configtb_system_param.LikeCost;
			// Mathf.Pow works in float and is cast to uint, which assumes LikeCost has at least
			// two entries.
			uint num = (uint)Mathf.Pow((float)likeCost[1], (float)this._myLikeToday);
			if (PlayerSystem.playerData.nCurDiamond < (long)((ulong)num))
			{
				UIManager.ShowTipPanel("每天免费点赞一次，继续点赞需要" + num + "钻石。钻石不足，是否前往兑换钻石？", delegate()
				{
					UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
				}, null, true, true, "去兑换", "知道了", 0f, false);
			}
			else
			{
				string content = "每天免费点赞一次，是否花费" + num + "钻石继续点赞？";
				UIManager.ShowTipPanel(content, delegate()
				{
					Singleton<SocialModel>.Instance.Req_relation_like(this._data.nPlayerID, this._data.nUID);
				}, null, true, false, null, null, 0f, false);
			}
		}
		else
		{
			Singleton<SocialModel>.Instance.Req_relation_like(this._data.nPlayerID, this._data.nUID);
		}
	}

	/// <summary>
	/// The club area has four outcomes. On another player's profile it opens their club, or invites
	/// them if they have none and the local player has a club (refused below ClubOpenLevelLimit).
	/// On one's own profile it opens one's own club, or opens the join panel when there is no club
	/// and no battle.
	/// </summary>
	private void OnClubGOClick(GameObject target, PointerEventData evt)
	{
		if (!ClubModel.CheckOpen())
		{
			return;
		}
		if (this._data == null)
		{
			return;
		}
		if (this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			if (this._data.nGangID > 0uL)
			{
				UIManager.PopPanel<PanelClubInfoMini>(new object[]
				{
					this._data.nGangID
				}, true, null, LayerType.POP, 0.75f);
			}
			else if (this._data.nGangID == 0uL && ClubModel.ClubId > 0uL)
			{
				int clubOpenLevelLimit = Configtb_system_param.ClubOpenLevelLimit;
				if (this._data.nLevel < clubOpenLevelLimit)
				{
					TipsManager.Instance.showTips(string.Format("玩家不足{0}级无法邀请", clubOpenLevelLimit), default(Vector4), default(Vector2));
				}
				else
				{
					Singleton<ClubModel>.Instance.ReqInvite(this._data.nPlayerID);
				}
			}
		}
		else if (this._data.nGangID > 0uL)
		{
			UIManager.PopPanel<PanelClubInfoMini>(new object[]
			{
				this._data.nGangID
			}, true, null, LayerType.POP, 0.75f);
		}
		else
		{
			if (UIManager.IsBattle())
			{
				TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
				return;
			}
			if (!ClubModel.CheckOpen())
			{
				return;
			}
			UIManager.PopPanel<PanelClubJoin>(null, true, null, LayerType.POP, 0.75f);
		}
	}

	/// <summary>
	/// Plays the decoded voice signature when it has a key. Playing someone else's signature also
	/// reports a play, and Rec_modify_player_other_inf counts it. With no recording, a tip names
	/// either the local player or the other player.
	/// </summary>
	private void OnVoiceItemClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null || this._social_data == null)
		{
			return;
		}
		KeyValue<string, int> keyValue = Singleton<SocialModel>.Instance.DecodeVoiceSign(this._social_data.nSignVoice);
		if (!string.IsNullOrEmpty(keyValue.key))
		{
			Singleton<ChatModel>.Instance.PlayVoiceSign(keyValue.key, keyValue.value);
			if (PlayerSystem.PlayerID != this._data.nPlayerID)
			{
				Singleton<SocialModel>.Instance.ReqEditInfo(EEditOpt.PLAY_VOCIE_SIGN, 0uL, null, this._data.nPlayerID);
			}
		}
		else
		{
			TipsManager.Instance.showTips(string.Format("{0}未录制语音留言！", (PlayerSystem.PlayerID == this._data.nPlayerID) ? "您" : "玩家"), default(Vector4), default(Vector2));
		}
	}

	/// <summary>
	/// The girl-authentication request opens only on the local player's profile with nSex 0,
	/// outside battle, and when nGirlPrivil is not -1. Rec_girlauth_upload sets -1 after a
	/// submission.
	/// </summary>
	private void OnAuthBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			return;
		}
		if (this._data.nSex != 0)
		{
			TipsManager.Instance.showTips("女性才能认证哦...", default(Vector4), default(Vector2));
			return;
		}
		if (UIManager.IsBattle())
		{
			TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
			return;
		}
		if (this._data.nGirlPrivil == -1)
		{
			TipsManager.Instance.showTips("妹子认证审核中...", default(Vector4), default(Vector2));
			return;
		}
		UIManager.PopPanel<PanelGirlAuthentication>(null, true, null, LayerType.POP, 0.75f);
	}

	/// <summary>
	/// Opens the profile editor, only on the local player's own page and outside battle.
	/// </summary>
	private void OnEditBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null || this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			return;
		}
		if (UIManager.IsBattle())
		{
			TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
			return;
		}
		UIManager.PopPanel<PanelPersonalEdit>(null, true, null, LayerType.POP, 0.75f);
	}

	/// <summary>
	/// Private chat needs a non-empty UID and is refused in battle or while the battle or team room
	/// panel is open. On success it opens the hall chat on this player and closes the profile.
	/// </summary>
	private void OnChatBtnClick(GameObject target, PointerEventData evt)
	{
		if (UIManager.IsBattle())
		{
			TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
			return;
		}
		if (this._data == null || string.IsNullOrEmpty(this._data.nUID))
		{
			TipsManager.Instance.showTips("无法与该玩家私聊", default(Vector4), default(Vector2));
			return;
		}
		if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelTeamRoom>())
		{
			TipsManager.Instance.showTips("组队界面和比赛界面无法使用私聊", default(Vector4), default(Vector2));
			return;
		}
		PanelHallChat.ShowFrame(EChatChannel.PRIVATE, this._data.nUID, this._data.nName, this._data.nSex, this._data.nIcon, this._data.nIP, this._data.nGirlPrivil, 0);
		this.HidePanel(false);
	}

	/// <summary>
	/// When there is no record, no UID, or the ID belongs to an AI, only the success tip is shown
	/// and no request is sent. Otherwise the request flag is 1 to block and 0 to unblock, taken
	/// from the current nBlack.
	/// </summary>
	private void OnBlackBtnClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null || string.IsNullOrEmpty(this._data.nUID) || PlayerSystem.IsAI(this._data.nPlayerID))
		{
			TipsManager.Instance.showTips("屏蔽成功", default(Vector4), default(Vector2));
			return;
		}
		Singleton<SocialModel>.Instance.Req_black(this._data.nUID, (!this._data.nBlack) ? 1 : 0);
	}

	/// <summary>
	/// A follow button disabled by blocking ignores clicks. The request flag is 1 to follow and 0
	/// to unfollow, taken from nFollow. Rec_follow applies the result.
	/// </summary>
	private void OnFollowBtnClick(GameObject target, PointerEventData evt)
	{
		if (!this._follow_btn.interactable)
		{
			return;
		}
		if (this._data == null || string.IsNullOrEmpty(this._data.nUID) || PlayerSystem.IsAI(this._data.nPlayerID))
		{
			TipsManager.Instance.showTips("玩家关注人数已达上限", default(Vector4), default(Vector2));
			return;
		}
		if (this._data != null)
		{
			Singleton<SocialModel>.Instance.Req_follow(this._data.nUID, (!this._data.nFollow) ? 1 : 0);
		}
	}

	/// <summary>
	/// The VIP page opens only from the local player's own profile.
	/// </summary>
	private void OnVIPClick(GameObject target, PointerEventData evt)
	{
		if (this._data != null && this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			UIManager.PopPanel<PanelVIP>(null, true, null, LayerType.POP, 0.75f);
		}
	}

	/// <summary>
	/// On one's own profile the avatar opens the avatar picker, except in battle. On another
	/// player's profile it jumps to their photo tab and fetches the album if it is not cached.
	/// </summary>
	private void OnAvatarClick(GameObject target, PointerEventData evt)
	{
		if (this._data == null)
		{
			return;
		}
		if (this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			if (UIManager.IsBattle())
			{
				TipsManager.Instance.showTips("比赛中不能进行此操作！", default(Vector4), default(Vector2));
				return;
			}
			UIManager.PopPanel<PanelAvatar>(new object[]
			{
				this._data
			}, true, null, LayerType.POP, 0.75f);
		}
		else
		{
			this.SwitchToFrame(EPersonalFrame.PHOTO);
			if (this._info != null && this._photo_data == null)
			{
				Singleton<SocialModel>.Instance.ReqPersonalPhotoData(this._info.key);
			}
		}
	}

	/// <summary>
	/// Maps a tab value to its frame, with any value other than PHOTO or GAME giving the main
	/// frame. It hides the previously current frame if it differs and then shows and redraws the
	/// new one. _current_frame survives hiding, so the previous frame can belong to the last
	/// showing.
	/// </summary>
	private void SwitchToFrame(EPersonalFrame type)
	{
		Transform current_frame = this._current_frame;
		if (type == EPersonalFrame.PHOTO)
		{
			this._current_frame = this._photo_frame;
		}
		else if (type == EPersonalFrame.GAME)
		{
			this._current_frame = this._game_frame;
		}
		else
		{
			this._current_frame = this._main_frame;
		}
		if (current_frame != null && current_frame != this._current_frame)
		{
			ExtendFuncHelper.TrySetActive(current_frame.gameObject, false);
		}
		this.ShowFrameView(this._current_frame);
	}

	/// <summary>
	/// Setting the toggle keeps the tab strip in step when the switch comes from code (OnShow or an
	/// avatar click) rather than from the tab itself. The game frame always reopens on its data
	/// sub-tab.
	/// </summary>
	private void ShowFrameView(Transform frame)
	{
		ExtendFuncHelper.TrySetActive(frame.gameObject, true);
		if (frame == this._photo_frame)
		{
			if (!this._photo_tog.isOn)
			{
				this._photo_tog.isOn = true;
			}
			this.UpdatePhotoFrame();
		}
		else if (frame == this._game_frame)
		{
			if (!this._game_tog.isOn)
			{
				this._game_tog.isOn = true;
			}
			ExtendFuncHelper.TrySetActive(this._dataGo, true);
			ExtendFuncHelper.TrySetActive(this._gameGo, false);
			this.UpdateGameFrame();
		}
		else
		{
			if (!this._main_tog.isOn)
			{
				this._main_tog.isOn = true;
			}
			this.UpdateMainFrame();
		}
	}

	/// <summary>
	/// Handles social_photo_updated. A true value marks the first upload as verified, which hides
	/// the first-upload reward tip. A false value leaves the flag as it is. Either way the album is
	/// redrawn.
	/// </summary>
	private void UpdatePhoto(bool value)
	{
		if (this._photo_data != null)
		{
			if (value)
			{
				this._photo_data.nFirstVerified = value;
			}
		}
		this.UpdatePhotoFrame();
	}

	/// <summary>
	/// Rebuilds the album from _photo_data. The owner sees every picture, while visitors see only
	/// approved ones (nPass 1). The previous selection is kept by matching nURL, and the first
	/// visible picture is used as the fallback. For example, if the visible URLs are 7, 9 and 12
	/// and 9 was selected, picture 9 is reselected; if 9 was deleted, picture 7 is.
	/// </summary>
	private void UpdatePhotoFrame()
	{
		if (this._current_frame != this._photo_frame || !base.IsOpen())
		{
			return;
		}
		if (this._data == null || this._photo_data == null)
		{
			return;
		}
		ulong num = (ulong)((this._selected_photo != null) ? ((long)this._selected_photo.nURL) : 0L);
		// Clearing the selection first stops OnPhotoSelected's same-picture check from skipping
		// the redraw when the grid selects the picture again.
		this._selected_photo = null;
		bool flag = this._data.nPlayerID == PlayerSystem.PlayerID;
		ExtendFuncHelper.TrySetActive(this._pf_add_btn.gameObject, flag);
		CPictureInf cpictureInf = null;
		List<CPictureInf> list = new List<CPictureInf>();
		for (int i = 0; i < this._photo_data.nPictures.Count; i++)
		{
			CPictureInf cpictureInf2 = this._photo_data.nPictures[i];
			if (flag || cpictureInf2.nPass == 1)
			{
				list.Add(cpictureInf2);
				if (cpictureInf == null || (cpictureInf2.nURL != 0uL && cpictureInf2.nURL == num))
				{
					cpictureInf = cpictureInf2;
				}
			}
		}
		// The empty-state tip shows when no picture is visible. For the owner who has not yet had
		// a first upload verified, it advertises the reward from AddPhoto[1] next to the flower
		// icon.
		ExtendFuncHelper.TrySetActive(this._pf_tips_txt.gameObject, list == null || list.Count == 0);
		this._pf_photo_dg.Data = list.ToArray();
		List<int> addPhoto = Configtb_system_param.AddPhoto;
		if (this._pf_tips_txt.gameObject.activeSelf)
		{
			if (flag && !this._photo_data.nFirstVerified)
			{
				ExtendFuncHelper.TrySetActive(this._pf_flowerGo, true);
				this._pf_tips_txt.text = string.Format("首次上传照片审核通过可获得<color=#00000000>@@</color>{0}", addPhoto[1]);
			}
			else
			{
				ExtendFuncHelper.TrySetActive(this._pf_flowerGo, false);
				this._pf_tips_txt.text = "什么都没有，感觉空荡荡的呢~";
			}
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._pf_flowerGo, false);
		}
		// For the owner, the counter shows visible pictures over PHOTO_UPPER, for example "3/10".
		this._pf_desc_txt.text = (flag ? string.Format("最多可上传<color=#00ff00>{0}/{1}</color>张照片", list.Count, PHOTO_UPPER) : "");
		this._pf_photo_dg.Select(cpictureInf);
	}

	/// <summary>
	/// Fills the game tab from _game_data. The dice icon moves left to make room when a point-icon
	/// tool is equipped. The win rate is stored in tenths, so 655 shows as "65.5%".
	/// </summary>
	private void UpdateGameFrame()
	{
		if (this._current_frame != this._game_frame)
		{
			return;
		}
		if (this._data == null || this._game_data == null)
		{
			return;
		}
		ExtendFuncHelper.SetSprite(this._gf_dice_avatar, ResourceManager.LoadDiceIcon(this._data.nCurTools, false), "");
		this._gf_dice_avatar.SetNativeSize();
		if (this._data.nCurDiceTools == 0)
		{
			ExtendFuncHelper.TrySetActive(this._img_pointIcon.gameObject, false);
			ExtendFuncHelper.GetRectTransform(this._gf_dice_avatar.gameObject).anchoredPosition = new Vector2(-311f, 106f);
		}
		else
		{
			ExtendFuncHelper.GetRectTransform(this._gf_dice_avatar.gameObject).anchoredPosition = new Vector2(-368f, 106f);
			ExtendFuncHelper.TrySetActive(this._img_pointIcon.gameObject, true);
			ExtendFuncHelper.SetSprite(this._img_pointIcon, ResourceManager.LoadIcon(this._data.nCurDiceTools, false), "");
			this._img_pointIcon.SetNativeSize();
		}
		this._gf_round_txt.text = "局        数: " + this._game_data.nPlayTotal.ToString();
		this._gf_rate_txt.text = "胜        率: " + this._game_data.nWRate / 10f + "%";
		this._gf_cont_txt.text = "最高连胜: " + this._game_data.nTopWins.ToString();
		this._gf_highest_txt.text = "团队积分: " + this._game_data.nTeamMarks.ToString();
		// With no achievements, five zeros are appended to the received list so the grid still
		// shows five empty slots. Each slot is keyed from 1 upward.
		if (this._game_data.nAchievment.Count == 0)
		{
			this._game_data.nAchievment.AddRange(new long[5]);
		}
		KeyValue<int, long>[] array = new KeyValue<int, long>[this._game_data.nAchievment.Count];
		for (int i = 0; i < this._game_data.nAchievment.Count; i++)
		{
			array[i] = new KeyValue<int, long>(i + 1, this._game_data.nAchievment[i]);
		}
		this._gf_achieve_dg.Data = array;
		// Resets the sub-tab toggle to data, matching ShowFrameView, which has just shown the data
		// block.
		this._data_btn.isOn = true;
		// Stage records are sorted by year ascending and, within a year, by season descending. The
		// match list is filled only if its sub-tab is already visible, which OnGameBtnClick
		// otherwise handles.
		this._game_data.nStageData.Sort(delegate(CALLStageInf a, CALLStageInf b)
		{
			if (a.nYear == b.nYear)
			{
				return b.nSeason.CompareTo(a.nSeason);
			}
			if (a.nYear <= b.nYear)
			{
				return -1;
			}
			return 1;
		});
		if (this._game_data.nStageData.Count > 0 && this._gameGo.activeSelf)
		{
			this._game_dg.Data = this._game_data.nStageData.ToArray();
			ExtendFuncHelper.TrySetActive(this._game_desc.gameObject, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._game_desc.gameObject, true);
		}
	}

	/// <summary>
	/// Redraws the main tab from _data and _social_data. Profiles of other players get the follow,
	/// chat and block buttons. One's own profile gets voice, edit, authentication and the
	/// experience bar instead. VIP players get a red name and the VIP button sprite.
	/// </summary>
	private void UpdateMainFrame()
	{
		if (this._current_frame != this._main_frame)
		{
			return;
		}
		if (this._data == null || this._social_data == null)
		{
			return;
		}
		this._role_head.data = new CDRoleHead(this._data.nIcon, this._data.nSex, this._data.nStage);
		ExtendFuncHelper.SetSprite(this._sex, ResourceManager.LoadSexIcon(this._data.nSex, this._data.nGirlPrivil), "");
		this._sex.SetNativeSize();
		if (this._data.nVip > 0)
		{
			this._name_txt.text = MyUtil.FomatStringColor(this._data.nName, "'#FF0000'");
			this._vipTxt.text = this._data.nVip.ToString();
			this._vipOutLine.effectColor = new Color(0.78431374f, 0f, 0.22745098f);
			ExtendFuncHelper.SetSprite(this._vipImg, ResourceManager.LoadSprite("Common", "btn_vip"), "");
		}
		else
		{
			this._name_txt.text = this._data.nName;
			this._vipTxt.text = "0";
			this._vipOutLine.effectColor = new Color(0.34117648f, 0.21568628f, 0.21568628f);
			ExtendFuncHelper.SetSprite(this._vipImg, ResourceManager.LoadSprite("Common", "btn_vip0"), "");
		}
		this._stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName((int)this._data.nStage, null);
		this._location_txt.text = SocialModel.GetLocationAb(this._data.nIP, null);
		ExtendFuncHelper.TrySetActive(this._voice_trans.gameObject, !string.IsNullOrEmpty(this._social_data.nSignVoice));
		if (this._voice_trans.gameObject.activeSelf)
		{
			KeyValue<string, int> keyValue = Singleton<SocialModel>.Instance.DecodeVoiceSign(this._social_data.nSignVoice);
			this._voice_desc_txt.text = string.Format("已播放{0}次", this._social_data.nVoiceTimes);
			this._voice_txt.text = keyValue.value + "秒";
			// The voice bubble widens with the clip length up to 10 seconds: 60 + min(seconds /
			// 10, 1) * 20. A 5-second clip gives 70 and a 15-second clip gives 80.
			this._voice_trans.sizeDelta = new Vector2(60f + Mathf.Min(keyValue.value / 10f, 1f) * 20f, this._voice_trans.sizeDelta.y);
		}
		this._sign_txt.text = ((!string.IsNullOrEmpty(this._data.nSign)) ? this._data.nSign : "这家伙很懒，什么也没有写~");
		this._social_txt.text = string.Format("关注：{0}", this._social_data.nFollowCnt);
		this._socialFollow_txt.text = string.Format("粉丝：{0}", this._social_data.nFansCnt);
		this._id_txt.text = "ID:" + PlayerSystem.EncodeID(this._data.nPlayerID);
		// In GM mode the raw player ID is appended after the encoded one.
		if (GmManager.enabled)
		{
			this._id_txt.text += string.Format("<color=red>[{0}]</color>", this._data.nPlayerID);
		}
		this._lvl_txt.text = "LV." + this._data.nLevel.ToString();
		this._bean_txt.text = MyUtil.FomatStringNum(this._social_data.nBeans);
		this._charm_txt.text = this._social_data.nCharm.ToString();
		this._score_txt.text = this._social_data.nMarks.ToString();
		this._flower_txt.text = this._social_data.nFlowers.ToString();
		this._medal_txt.text = this._social_data.nMedal.ToString();
		string text = "";
		// Club text is the club name or a "none" label. An invite tag is added for a club-less
		// player when the local player has a club, and a join tag is added on one's own club-less
		// profile.
		text = ((this._data.nGangID <= 0uL) ? "无" : this._data.nGangName);
		if (this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			ExtendFuncHelper.TrySetActive(this._follow_btn.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._chat_btn.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._black_btn.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._voice_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._edit_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._auth_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._exp_trans.gameObject, false);
			// Mutual follow wins over the other labels. A follow button disabled by blocking shows
			// a cannot-follow label.
			if (this._data.nFuns)
			{
				this._follow_btn.transform.Find("Text").GetComponent<Text>().text = "相互\n关注";
			}
			else if (this._follow_btn.interactable)
			{
				this._follow_btn.transform.Find("Text").GetComponent<Text>().text = ((!this._data.nFollow) ? "关注" : "已关注");
			}
			else
			{
				this._follow_btn.transform.Find("Text").GetComponent<Text>().text = "无法\n关注";
			}
			this._black_btn.transform.Find("Text").GetComponent<Text>().text = ((!this._data.nBlack) ? "屏蔽" : "取消\n屏蔽");
			if (this._data.nGangID == 0uL && ClubModel.ClubId > 0uL)
			{
				text += "<color='#d2ff00'>[邀请]</color>";
			}
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._follow_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._chat_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._black_btn.gameObject, false);
			ExtendFuncHelper.TrySetActive(this._voice_btn.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._edit_btn.gameObject, true);
			ExtendFuncHelper.TrySetActive(this._auth_btn.gameObject, this._data.nGirlPrivil < 1);
			MyUtil.SetGoGrayShader(this._auth_btn.gameObject, this._data.nSex == 1);
			if (this._data.nGirlPrivil > 0)
			{
				ExtendFuncHelper.TrySetActive(this._girlVIP, true);
			}
			else
			{
				ExtendFuncHelper.TrySetActive(this._girlVIP, false);
			}
			MyUtil.SetGoGrayShader(this._girlVIP, this._data.nSex == 1);
			ExtendFuncHelper.TrySetActive(this._exp_trans.gameObject, true);
			// Progress is current experience over the requirement of the next level's config line.
			// For example, 450 of 1000 fills 0.45 and prints "45%". A missing line or a zero
			// requirement shows a full bar at "100%".
			TDLevel line = ConfigManager.GetConfig<Configtb_level>().GetLine(this._data.nLevel + 1);
			float num = (line != null && line.exp_level > 0) ? ((float)this._social_data.nExp / (float)line.exp_level) : 1f;
			this._exp_txt.text = num.ToString("0.##%");
			this._exp_value.fillAmount = num;
			if (this._data.nGangID == 0uL)
			{
				text += "<color='#d2ff00'>[加入]</color>";
			}
		}
		// Caches today's like count for the cost calculation in OnLikeBtnClick. The free-like icon
		// shows only on another player's profile before any like has been given today.
		this._myLikeToday = this._social_data.nMyLikes;
		if (this._myLikeToday < 1 && this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			ExtendFuncHelper.TrySetActive(this._likeGo_1, true);
			ExtendFuncHelper.TrySetActive(this._likeGo_2, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._likeGo_1, false);
			ExtendFuncHelper.TrySetActive(this._likeGo_2, true);
		}
		this._like_num.text = this._social_data.nLikes.ToString();
		this._recent_like_dg.Data = this._social_data.nLikeRecode.ToArray();
		this._club_txt.text = text;
	}

	/// <summary>
	/// After a successful girl-authentication submission, nGirlPrivil is set to -1, which makes
	/// OnAuthBtnClick report that review is pending.
	/// </summary>
	private void Rec_girlauth_upload(rec_girlauth_upload rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		TipsManager.Instance.showTips("妹子认证提交成功", default(Vector4), default(Vector2));
		this._data.nGirlPrivil = -1;
		UIManager.HidePanel<PanelGirlAuthentication>();
	}

	/// <summary>
	/// Applies a photo like (nOpt 2) or a like cancel (nOpt 5) to the selected picture. Each one
	/// adjusts its like count and nMyLike, moves the owner's charm by PhotoAddCharm, and redraws
	/// the like button if it is visible. Other operations change nothing here.
	/// </summary>
	private void Rec_do_picture(rec_do_picture rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, false))
		{
			return;
		}
		if (this._data == null || this._photo_data == null)
		{
			return;
		}
		if (rmo.nOpt == 5)
		{
			TipsManager.Instance.showTips("取消点赞！", default(Vector4), default(Vector2));
			this._selected_photo.nMyLike = false;
			this._selected_photo.nLikes -= 1;
			if (this._social_data != null)
			{
				this._social_data.nCharm -= Configtb_system_param.PhotoAddCharm;
			}
			if (this._pf_like_btn.gameObject.activeSelf)
			{
				ExtendFuncHelper.SetSprite(this._pf_like_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common", "icon_like_"), "");
				this._pf_like_btn.transform.Find("Text").GetComponent<Text>().text = this._selected_photo.nLikes.ToString();
			}
		}
		else if (rmo.nOpt == 2)
		{
			TipsManager.Instance.showTips("点赞成功！", default(Vector4), default(Vector2));
			this._selected_photo.nMyLike = true;
			this._selected_photo.nLikes += 1;
			if (this._social_data != null)
			{
				this._social_data.nCharm += Configtb_system_param.PhotoAddCharm;
			}
			if (this._pf_like_btn.gameObject.activeSelf)
			{
				ExtendFuncHelper.SetSprite(this._pf_like_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common", "icon_like_1"), "");
				this._pf_like_btn.transform.Find("Text").GetComponent<Text>().text = this._selected_photo.nLikes.ToString();
			}
		}
	}

	/// <summary>
	/// Any upload reply redraws the album from the cached data.
	/// </summary>
	private void Rec_upload_picture(rec_upload_picture rmo)
	{
		this.UpdatePhotoFrame();
	}

	/// <summary>
	/// Applies the edit cached in SocialModel.cache_edit once the server confirms it. Option 1 is
	/// the text signature, 2 the voice signature and 3 the icon, which also updates the local
	/// player and broadcasts mainplayer_info_change. Option 4 counts one voice play. Its cached
	/// target must be 0 or this profile, and only this option clears the cache here.
	/// </summary>
	private void Rec_modify_player_other_inf(rec_modify_player_other_inf rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		CModifyOpt cache_edit = Singleton<SocialModel>.Instance.cache_edit;
		if (cache_edit == null || this._data == null || this._social_data == null)
		{
			return;
		}
		if (cache_edit.nOpt == 4)
		{
			if (cache_edit.nTargetID != 0uL && cache_edit.nTargetID != this._data.nPlayerID)
			{
				return;
			}
			Singleton<SocialModel>.Instance.cache_edit = null;
			this._data.nVoiceTimes++;
			this._social_data.nVoiceTimes++;
		}
		else if (cache_edit.nOpt == 1)
		{
			this._data.nSign = cache_edit.nParam1;
			this._social_data.nSign = cache_edit.nParam1;
		}
		else if (cache_edit.nOpt == 2)
		{
			this._data.nSignVoice = cache_edit.nParam1;
			this._social_data.nSignVoice = cache_edit.nParam1;
		}
		else if (cache_edit.nOpt == 3)
		{
			this._data.nIcon = cache_edit.nParam2;
			PlayerSystem.playerData.nIcon = this._data.nIcon;
			GameDispatcher.Dispatch("mainplayer_info_change");
		}
		this.UpdateMainFrame();
		this.UpdatePhotoFrame();
	}

	/// <summary>
	/// Ignores replies for one's own profile or for a player whose ID and UID both differ from
	/// _data. Otherwise it bumps the like counters, switches to the paid-like icon, and floats the
	/// heart 46 units up over one second before hiding it again.
	/// </summary>
	private void Rec_relation_like(rec_relation_like rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		if (this._data == null || this._social_data == null)
		{
			return;
		}
		if (this._data.nPlayerID == PlayerSystem.PlayerID || this._data.nUID == PlayerSystem.PlayerUID)
		{
			return;
		}
		if (this._data.nPlayerID != rmo.nPlayerID && this._data.nUID != rmo.nUID)
		{
			return;
		}
		this._data.nMyLikes++;
		this._data.nLikes++;
		this._social_data.nLikes++;
		this._myLikeToday++;
		// _myLikeToday was just incremented, so it is at least 1 and the paid icon shows from here
		// on.
		if (this._myLikeToday < 1 && this._data.nPlayerID != PlayerSystem.PlayerID)
		{
			ExtendFuncHelper.TrySetActive(this._likeGo_1, true);
			ExtendFuncHelper.TrySetActive(this._likeGo_2, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._likeGo_1, false);
			ExtendFuncHelper.TrySetActive(this._likeGo_2, true);
		}
		this._like_num.text = this._social_data.nLikes.ToString();
		ExtendFuncHelper.TrySetActive(this._like_tween.gameObject, true);
		this._like_tween.transform.localPosition = Vector3.zero;
		TweenPosition tweenPosition = TweenPosition.Begin(this._like_tween.gameObject, 1f, new Vector3(0f, 46f, 0f), false);
		tweenPosition.method = UITweener.Method.EaseOut;
		tweenPosition.AddOnFinished(delegate
		{
			ExtendFuncHelper.TrySetActive(this._like_tween.gameObject, false);
		});
	}

	private void Rec_gang_invite(rec_gang_invite rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		TipsManager.Instance.showTips("邀请发送成功！", default(Vector4), default(Vector2));
	}

	/// <summary>
	/// Stores the game data and redraws. The redraw does nothing unless the game tab is current.
	/// </summary>
	private void Rec_get_personal_game_inf(rec_get_personal_game_inf rmo)
	{
		this._game_data = rmo;
		this.UpdateGameFrame();
	}

	/// <summary>
	/// Stores the album and redraws. The redraw does nothing unless the photo tab is current.
	/// </summary>
	private void Rec_get_picture_inf(rec_get_picture_inf rmo)
	{
		this._photo_data = rmo;
		this.UpdatePhotoFrame();
	}

	/// <summary>
	/// Stores the social data and redraws. The redraw does nothing unless the main tab is current.
	/// </summary>
	private void Rec_get_personal_center_inf(rec_get_personal_center_inf rmo)
	{
		this._social_data = rmo;
		this.UpdateMainFrame();
	}

	/// <summary>
	/// Accepts a record whose ID or UID matches _info, then replaces both keys with the server's
	/// values so that later requests use the exact pair. It relies on _info being set, as OnShow
	/// ensures before calling or requesting. Authentication and girl-VIP visibility are set at
	/// once, then the current tab's data is requested.
	/// </summary>
	private void Rec_get_other_player_inf(rec_get_other_player_inf rmo)
	{
		if (rmo.nPlayerID != this._info.key && rmo.nUID != this._info.value)
		{
			return;
		}
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		this._info.key = rmo.nPlayerID;
		this._info.value = rmo.nUID;
		this._data = rmo;
		if (rmo.nPlayerID == PlayerSystem.PlayerID)
		{
			ExtendFuncHelper.TrySetActive(this._auth_btn.gameObject, rmo.nGirlPrivil < 1);
			MyUtil.SetGoGrayShader(this._auth_btn.gameObject, rmo.nSex == 1);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._auth_btn.gameObject, false);
		}
		if (rmo.nGirlPrivil > 0)
		{
			ExtendFuncHelper.TrySetActive(this._girlVIP, true);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this._girlVIP, false);
		}
		MyUtil.SetGoGrayShader(this._girlVIP, this._data.nSex == 1);
		if (this._current_frame == this._photo_frame)
		{
			Singleton<SocialModel>.Instance.ReqPersonalPhotoData(this._info.key);
		}
		else if (this._current_frame == this._game_frame)
		{
			Singleton<SocialModel>.Instance.ReqPersonalGameData(this._info.key);
		}
		else
		{
			Singleton<SocialModel>.Instance.ReqPersonalData(this._info.key, this._info.value);
		}
	}

	/// <summary>
	/// The new follow state comes from SocialModel.cache_opt: anything other than UNFOLLOW counts
	/// as following. nFuns from the reply decides the mutual label.
	/// </summary>
	private void Rec_follow(rec_follow rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, false))
		{
			return;
		}
		if (this._data == null || this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			return;
		}
		this._data.nFollow = (Singleton<SocialModel>.Instance.cache_opt != ESocialOPT.UNFOLLOW);
		this._data.nFuns = rmo.nFuns;
		if (this._data.nFuns)
		{
			this._follow_btn.transform.Find("Text").GetComponent<Text>().text = "相互\n关注";
		}
		else
		{
			this._follow_btn.transform.Find("Text").GetComponent<Text>().text = ((!this._data.nFollow) ? "关注" : "已关注");
		}
	}

	/// <summary>
	/// The block state comes from SocialModel.cache_opt: anything other than UNBLACK counts as
	/// blocked. Blocking also clears the follow flag and disables and grays the follow button until
	/// the player is unblocked.
	/// </summary>
	private void Rec_make_black(rec_make_black rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, false))
		{
			return;
		}
		if (this._data == null || this._data.nPlayerID == PlayerSystem.PlayerID)
		{
			return;
		}
		this._data.nBlack = (Singleton<SocialModel>.Instance.cache_opt != ESocialOPT.UNBLACK);
		if (this._data.nBlack)
		{
			this._data.nFollow = false;
		}
		this._follow_btn.interactable = !this._data.nBlack;
		MyUtil.SetGoGrayShader(this._follow_btn.gameObject, !this._follow_btn.interactable);
		if (this._follow_btn.interactable)
		{
			this._follow_btn.transform.Find("Text").GetComponent<Text>().text = ((!this._data.nFollow) ? "关注" : "已关注");
		}
		else
		{
			this._follow_btn.transform.Find("Text").GetComponent<Text>().text = "无法\n关注";
		}
		this._black_btn.transform.Find("Text").GetComponent<Text>().text = ((!this._data.nBlack) ? "屏蔽" : "取消\n屏蔽");
	}

	private Transform _main_frame;

	private Transform _photo_frame;

	private Transform _game_frame;

	private Toggle _main_tog;

	private Toggle _photo_tog;

	private Toggle _game_tog;

	private Button _close_btn;

	private RoleHeadItem _role_head;

	private Text _location_txt;

	private Image _sex;

	private Text _name_txt;

	private Text _stage_txt;

	private RectTransform _voice_trans;

	private Text _voice_txt;

	private Text _voice_desc_txt;

	private Button _voice_btn;

	private Button _edit_btn;

	private Button _auth_btn;

	private Button _follow_btn;

	private Button _chat_btn;

	private Button _black_btn;

	private GameObject _club_go;

	private Text _club_txt;

	private Text _sign_txt;

	private Text _social_txt;

	private Text _socialFollow_txt;

	private Text _bean_txt;

	private GameObject _like;

	private GameObject _likeGo_1;

	private GameObject _likeGo_2;

	private Image _like_tween;

	private Text _like_num;

	private Button _more_btn;

	private DataGrid _recent_like_dg;

	private Transform _exp_trans;

	private Image _exp_value;

	private Text _exp_txt;

	private Text _id_txt;

	private Text _lvl_txt;

	private Text _charm_txt;

	private Text _score_txt;

	private Text _flower_txt;

	private Text _medal_txt;

	private GameObject _girlVIP;

	private Image _vipImg;

	private Text _vipTxt;

	private Outline _vipOutLine;

	private RawImage _pf_photo_img;

	private Image _pf_photo_loading;

	private Text _pf_tips_txt;

	private Text _pf_desc_txt;

	private Text _pf_info_txt;

	private Button _pf_del_btn;

	private Button _pf_like_btn;

	private Transform _pf_look;

	private Button _pf_add_btn;

	private DataGrid _pf_photo_dg;

	private GameObject _pf_flowerGo;

	private Image _gf_dice_avatar;

	private Text _gf_round_txt;

	private Text _gf_rate_txt;

	private Text _gf_cont_txt;

	private Text _gf_highest_txt;

	private DataGrid _gf_achieve_dg;

	private GameObject _dataGo;

	private GameObject _gameGo;

	private DataGrid _game_dg;

	private Toggle _data_btn;

	private Toggle _game_btn;

	private Text _game_desc;

	private Button _go_btn;

	private Image _img_pointIcon;

	/// <summary>
	/// The frame that is visible now. Update*Frame methods and async callbacks compare against it
	/// to avoid drawing into a hidden tab.
	/// </summary>
	private Transform _current_frame;

	/// <summary>
	/// The picture shown in the large view. UpdatePhotoFrame reselects it by nURL after each
	/// rebuild.
	/// </summary>
	private CPictureInf _selected_photo;

	/// <summary>
	/// Key is the player ID and value is the UID of the profile shown. It is reset in OnShow and
	/// overwritten by the server's values in Rec_get_other_player_inf.
	/// </summary>
	private KeyValue<ulong, string> _info;

	/// <summary>
	/// Player record that gates every tab's drawing and every own-profile check against
	/// PlayerSystem.PlayerID.
	/// </summary>
	private rec_get_other_player_inf _data;

	/// <summary>
	/// Main-tab data, patched in place by like, edit and player-info events.
	/// </summary>
	private rec_get_personal_center_inf _social_data;

	private rec_get_picture_inf _photo_data;

	private rec_get_personal_game_inf _game_data;

	/// <summary>
	/// Likes the local player has given this profile today. It drives the exponential diamond cost
	/// and the free or paid like icon.
	/// </summary>
	private int _myLikeToday;
}
