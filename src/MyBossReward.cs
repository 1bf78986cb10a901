/*
 * Holds one reward record of six strings, each copied unchanged from the constructor arguments
 * with no conversion or checks.
 */
using UnityEngine;

public class MyBossReward
{
	public string _id;
	public string _index;
	public string _drop_info;
	public string _drop_num;
	public string _frist_click;
	public string _second_click;
	
	/// <summary>
	/// Parameter order alone decides which field gets each value.
	/// </summary>
	public MyBossReward(string _id, string _index, string _drop_info, string _drop_num, string _frist_click, string _second_click)
	{
		this._id = _id;
		this._index = _index;
		this._drop_info = _drop_info;
		this._drop_num = _drop_num;
		this._frist_click = _frist_click;
		this._second_click = _second_click;
	}
}
