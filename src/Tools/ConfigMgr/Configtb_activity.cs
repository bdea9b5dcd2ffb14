/*
 * Activity table indexed by its integer id column.
 */
using UnityEngine;

public class Configtb_activity : ConfigBase<Configtb_activityLine>
{
	private Configtb_activity() : base( "id" )
	{
		
	}
}
