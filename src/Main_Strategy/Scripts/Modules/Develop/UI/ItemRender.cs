using UnityEngine;

/// <summary>
/// 数据项渲染的父类。有关UI渲染的项，使用都应该继承该父类
/// </summary>
public abstract class ItemRender : MonoBehaviour
{
	/// <summary>
	/// 渲染数据
	/// </summary>
	public object m_renderData;

	[HideInInspector]
	/// <summary>
	/// 被渲染的容器
	/// </summary>
	public DataGrid m_owner;

	/// <summary>
	/// Awake this instance. 会在SetData之前执行
	/// </summary>
	public abstract void Awake();

	/// <summary>
	/// 设置数据的时候执行
	/// </summary>
	/// <param name="data">Data.</param>
	protected abstract void OnSetData(object data);

	public void SetData (object data)
	{
		// The data is stored before OnSetData runs, so an override can already call getIndex.
		this.m_renderData = data;
		this.OnSetData (data);
	}

	/// <summary>
	/// Gets the index in data provider
	/// </summary>
	/// <returns>The index.</returns>
	public int getIndex ()
	{
		int index = -1;
		if (m_owner != null) {
			// Returns -1 when there is no owner or the data is not in the owner's list. IndexOf
			// uses equality, so duplicates give the first match.
			index = DataHelper.ToList<object>(m_owner.Data).IndexOf (m_renderData);
		}
		return index;
	}
}
