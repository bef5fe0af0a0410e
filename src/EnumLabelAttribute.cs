/*
 * Editor attribute giving an enum or field a display label and optional ordering; order defaults
 * empty.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Enum | System.AttributeTargets.Field)]
public class EnumLabelAttribute : PropertyAttribute{
	
	public string label;
	public int[] order = new int[0];

	public EnumLabelAttribute(string label)
	{
		this.label = label;
	}
	
	public EnumLabelAttribute(string label, params int[] order)
	{
		this.label = label;
		this.order = order;
	}
}
