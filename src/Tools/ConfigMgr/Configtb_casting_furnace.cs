using UnityEngine;

public class Configtb_casting_furnace : ConfigBase<Configtb_casting_furnacepLine>
{
	/// <summary>
	/// Keyed by the int id; duplicate ids make Load throw.
	/// </summary>
	private Configtb_casting_furnace() : base( "id" )
	{
		
	}
}
