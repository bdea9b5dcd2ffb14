/*
 * Hall background panel. setupBG records the chosen sprite name (default "hallBg") and sets a
 * style-updated flag. It also destroys and clears the background effect and the light effect.
 * Update clears that flag, and OnDestroy releases the background effect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;


public class PanelBackground : BasePanel
{
    //--background--
    private string _sprite_name;
    private bool _style_updated;
    private Image m_imgBackground;
    private UIEffect m_effectBg;//主界面背景动效
    private UIEffect m_effectLightBg;//主界面背景光动效
	//------------

    public PanelBackground() {
        SetPanelPrefabPath("UI/Hall/PanelBackground");
        AddPreLoadRes("UI/Hall/PanelBackground", EResType.UI);
    }

    public override void Init() {
       m_imgBackground = m_tran.Find("imgBackground").GetComponent<Image>();
    }

    public override void InitEvent() {

    }


    public override void OnShow() {
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }

    public override void OnDestroy() {
        // Destroys the background effect only if one exists, then always clears the reference.
        if (m_effectBg != null)
        {
            m_effectBg.Destroy();
        }
        m_effectBg = null;
    }


    /// <summary>
    /// UI循环
    /// </summary>
    public override void Update() {
        // Resets the flag set by setupBG on the next frame.
        if (this._style_updated)
        {
            this._style_updated = false;
        }
    }

    /// <summary>
    /// 设置主界面背景
    /// </summary>
    /// <param name="name"></param>
    public void setupBG(string name=null)
    {
        // A null name becomes "hallBg". Asking again for the current name returns early and keeps
        // the existing effects.
        if (name == null) name = "hallBg";
        if (_sprite_name == name)
            return;
        this._sprite_name = name;
        this._style_updated = true;

        //主界面背景特效
        if (m_effectBg != null)
        {
            m_effectBg.Destroy();
        }
        m_effectBg = null;

       // background effect与光效
        if (m_effectLightBg != null)
        {
            m_effectLightBg.Destroy();
        }
        m_effectLightBg = null;
    }



}
