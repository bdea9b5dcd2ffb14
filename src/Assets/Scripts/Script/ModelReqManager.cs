/*
 * Decides per model type whether a data request should be sent. The first Enquire for a type says
 * yes, then each Notify(true) allows one more yes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelReqManager : Singleton<ModelReqManager> {
	public enum ModelType
	{
		SocialRecord,	
	}

	Dictionary<ModelType, bool> m_controlDic = new Dictionary<ModelType, bool>();


	public void Notify(ModelType modelType, bool needReq = true)
	{
		if(!m_controlDic.ContainsKey(modelType)){
			m_controlDic.Add(modelType, needReq);
		}else{
			m_controlDic[modelType] = needReq;
		}
	}

	/// <summary>
	/// Example: Enquire → true, Enquire → false, Notify → Enquire → true, Enquire → false.
	/// Notify(type, false) clears a pending yes.
	/// </summary>
	public bool Enquire(ModelType modelType)
	{
		if(!m_controlDic.ContainsKey(modelType)){
			m_controlDic.Add(modelType, false);
			return true;
		}else{
			if(!m_controlDic[modelType])
				return false;
			else{
					m_controlDic[modelType] = false;
					return true;
			}
		}
	}
}
