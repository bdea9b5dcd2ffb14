/*
 * Local push table indexed by its ID column through ConfigBase.
 */
using UnityEngine;

public class ConfigLocalPush : ConfigBase<ConfigLocalPushLine>
{
	public ConfigLocalPush() : base( "ID" )
	{
		
	}
}
