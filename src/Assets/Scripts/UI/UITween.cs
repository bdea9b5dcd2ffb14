/*
 * Moves this object back and forth between its starting local position and m_posTarget forever,
 * swapping the two ends whenever a leg finishes; TweenTo restarts the movement from the current
 * position.
 */
using UnityEngine;

public class UITween : MonoBehaviour {
	public Vector3 m_posTarget;
	public float m_fTweenTime;
	private Vector3 m_posSource;
	private float m_fEslapeTime;
	// Use this for initialization
	void Start () {
		m_posSource = gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		m_fEslapeTime += Time.deltaTime;
		float fTimeTemp = m_fEslapeTime / m_fTweenTime;
		// Lerp clamps t at 1, so a frame that overshoots lands exactly on the target.
		gameObject.transform.localPosition = Vector3.Lerp(m_posSource, m_posTarget, fTimeTemp);
		if(fTimeTemp >= 1f)
		{
			m_fEslapeTime = 0f;
			Vector3 temp = m_posSource;
			m_posSource = m_posTarget;
			m_posTarget = temp;
		}
	}

	public void TweenTo(Vector3 targetPos, float fTime)
	{
		m_posSource = gameObject.transform.localPosition;
		m_fEslapeTime = 0f;
		m_posTarget = targetPos;
		m_fTweenTime = fTime;
	}


}
