/*
 * Activities table of TDActivitiesLine rows indexed by their id.
 */
using UnityEngine;

public class Configtb_activities : ConfigBase<TDActivitiesLine>
{
	private Configtb_activities() : base( "id" )
	{
		
	}
}
