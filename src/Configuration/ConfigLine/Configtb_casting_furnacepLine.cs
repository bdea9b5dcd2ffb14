/*
 * Holds one casting-furnace row, filled from matching table columns.
 */
using UnityEngine;
using System;

[Serializable]
public class Configtb_casting_furnacepLine
{
	public int id;
	public int[] condition;     //条件

	public Configtb_casting_furnacepLine(){}
}
