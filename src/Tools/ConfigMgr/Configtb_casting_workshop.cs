using UnityEngine;

public class Configtb_casting_workshop : ConfigBase<Configtb_casting_workshopLine>
{
	/// <summary>
	/// Keyed by level, so each level appears once and GetLine takes an int.
	/// </summary>
	private Configtb_casting_workshop() : base( "level" )
	{
		
	}
}
