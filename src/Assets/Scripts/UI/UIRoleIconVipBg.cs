/*
 * Puts a frame image named vipBgFrame under this object. The first time, it creates the frame with
 * a sprite from the Common atlas at native size; later calls reactivate it. Each call then resets
 * the frame's position, scale and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoleIconVipBg : MonoBehaviour {

	public void SetVipInfo(int lv)
	{
		string strBgFrameName = "vipBgFrame";
		GameObject goFrame;
		Image imgFrame;
		if (gameObject.transform.Find (strBgFrameName) == null) {
			goFrame = new GameObject (strBgFrameName);
			goFrame.transform.SetParent (gameObject.transform);
			imgFrame = goFrame.AddComponent<Image> ();
			imgFrame.SetSprite (ResourceManager.LoadSprite ("Common", "partSubIcon"));
			imgFrame.SetNativeSize ();
		} else {
			goFrame = gameObject.transform.Find (strBgFrameName).gameObject;
			imgFrame = goFrame.GetComponent<Image> ();
			gameObject.transform.Find (strBgFrameName).gameObject.TrySetActive (true);
		}
		RectTransform trsFrame = imgFrame.rectTransform;
		trsFrame.anchoredPosition3D = Vector3.zero;
		trsFrame.localScale = Vector3.one;
		imgFrame.transform.localRotation = Quaternion.Euler(0f,0f,0f);
	}

    /// <summary>
    /// Returns the component already on go and adds one only when absent, so repeated calls don't
    /// stack duplicates.
    /// </summary>
    public static UIRoleIconVipBg Get(GameObject go)
    {
        UIRoleIconVipBg vip = go.GetComponent<UIRoleIconVipBg>();
        if (null == vip) 
        {
            vip = go.AddComponent<UIRoleIconVipBg>();
        }

        return vip;
    }
}
