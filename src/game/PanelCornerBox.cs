/*
 * Queues corner invitation boxes and shows them one at a time. ShowCornerBox appends a parameter
 * array, and CheckListAndPopBox pops the head of the queue into the panel whenever the static
 * prepared flag allows. A timer then closes the box through KillBox. KillBox sets prepared back to
 * true before hiding, so the OnHide call to CheckListAndPopBox can show the next queued entry. The
 * OK and Cancel buttons cancel that timer, run the caller's callback and close the box the same
 * way.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelCornerBox : BasePanel
{
	/// <summary>
	/// Pending boxes, each an object array laid out as name, stage, sex, desc, icon, ok, cancel,
	/// which OnShow reads back by index.
	/// </summary>
	private static List<object[]> paramList = new List<object[]>();
	private static float TIME_INTERVAL = 5f;
	private static float timer = 0f;
	/// <summary>
	/// False while a box is on screen, which stops CheckListAndPopBox from popping another one.
	/// </summary>
	private static bool prepared = true;

	private static Vector3 winPos = new Vector3(549.2f, -173.3f, 0f);

	private Text m_name;
	private Text m_cups;
	private Image m_sex;
	private GameObject m_btnOK;
	private GameObject m_btnCancel;

	private RoleHeadItem _avatar;

	private Action onOK;
	private Action onCancel;

	public PanelCornerBox()
	{
		base.SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);
		base.SetPanelPrefabPath("UI/Tips/PanelCornerBox");
		base.AddPreLoadRes("UI/Tips/PanelCornerBox", EResType.UI);
	}
	
	public override void Init()
	{
		m_name = m_tran.Find("frame/name").GetComponent<Text>();
		m_cups = m_tran.Find("frame/cup_count").GetComponent<Text>();
		m_sex = m_tran.Find("frame/sex_icon").GetComponent<Image>();
		m_btnOK = m_tran.Find("frame/btn_ok").gameObject;
		m_btnCancel = m_tran.Find("frame/btn_cancel").gameObject;

		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("frame/avatar").gameObject);
	}
	
	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_btnOK).onPointerClick += OnBtnOkClickHandler;
		UGUIClickHandler.Get(m_btnCancel).onPointerClick += OnBtnCancelClickHandler;
	}

	private void OnBtnOkClickHandler(GameObject target, PointerEventData eventData)
	{
		// Drops the pending auto-close so its timer does not run KillBox again after this box has
		// been closed here.
		TimerManager.RemoveTimeOut(KillBox);
		if (onOK != null)
			onOK();
		// Unlike Cancel, accepting empties the queue, so no further boxes follow.
		paramList.Clear();
		KillBox();
	}
	
	private void OnBtnCancelClickHandler(GameObject target, PointerEventData eventData)
	{
		TimerManager.RemoveTimeOut(KillBox);
		if (onCancel != null)
			onCancel();
		KillBox();
	}

	public static void ShowCornerBox(string name = "玩家名字", int stage = 0, int sex = 0, string desc = "邀请", ulong icon = 0, Action ok = null, Action cancel = null)
	{
		paramList.Add(new object[]{name, stage, sex, desc, icon, ok, cancel});

		CheckListAndPopBox();
	}

	public static void ClearBox()
	{
		paramList.Clear();
		UIManager.HidePanel<PanelCornerBox>();
	}

	private static void CheckListAndPopBox()
	{
		if (paramList.Count > 0 && prepared == true)
		{
			PanelCornerBox panel = UIManager.PopPanel<PanelCornerBox>(paramList[0], false, null, LayerType.ContentPop, 0.75f);
			paramList.RemoveAt(0);
			// Boxes stay 10 seconds when GmManager is enabled, otherwise TIME_INTERVAL (5
			// seconds).
			if (GmManager.enabled)
			{
				TimerManager.SetTimeOut(10f, panel.KillBox, false);
			}
			else
			{
				TimerManager.SetTimeOut(TIME_INTERVAL, panel.KillBox, false);
			}
			prepared = false;
		}
	}

	public void KillBox()
	{
		// Must come before HidePanel, because OnHide immediately tries to pop the next queued box
		// and needs prepared set.
		prepared = true;
		HidePanel(false);
	}

	public override void OnShow()
	{
		if (m_params != null)
		{
			m_name.text = MyUtil.CutString((string)m_params[0], 10, true, "…");


			int sex = (int) m_params[2];
			m_sex.SetSprite(ResourceManager.LoadSexIcon(sex));
			m_sex.SetNativeSize ();
			// The desc value is shown in m_cups; null gives an empty text.
			m_cups.text = (m_params[3] == null ? "" : (string) m_params[3]);
			_avatar.data = new CDRoleHead((ulong)m_params[4], sex, (int)m_params[1]);
			onOK = (Action)m_params[5];
			onCancel = (Action)m_params[6];	
		}

		// Every box is placed at the same fixed local position, whatever the prefab says.
		m_tran.localPosition = winPos;
	
	}

	public override void OnHide()
	{
		CheckListAndPopBox();
	}
	
	public override void OnBack()
	{
		
	}
	
	public override void OnDestroy()
	{
		
	}

	public override void Update()
	{
		
	}
}
