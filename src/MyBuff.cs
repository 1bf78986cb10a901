/*
 * Holds one buff record as fourteen strings copied unchanged by the constructor, so number-like or
 * flag-like values stay text until a caller parses them.
 */
using UnityEngine;

public class MyBuff
{
	public string _id;
	public string _name;
	public string _type;
	public string _time;
	public string _times;
	public string _time_interval;
	public string _buff_max_num;
	public string _damage;
	public string _property;
	public string _effect_monster;
	public string _hide;
	public string _cant_atk;
	public string _snow;
	public string _isfire;
	
	/// <summary>
	/// All fourteen parameters are strings, so a call with two arguments swapped still compiles and
	/// fills the wrong fields; this. is required because the parameters shadow the fields.
	/// </summary>
	public MyBuff(string _id, string _name, string _type, string _time, string _times, string _time_interval, string _buff_max_num, string _damage, string _property, string _effect_monster, string _hide, string _cant_atk, string _snow, string _isfire)
	{
		this._id = _id;
		this._name = _name;
		this._type = _type;
		this._time = _time;
		this._times = _times;
		this._time_interval = _time_interval;
		this._buff_max_num = _buff_max_num;
		this._damage = _damage;
		this._property = _property;
		this._effect_monster = _effect_monster;
		this._hide = _hide;
		this._cant_atk = _cant_atk;
		this._snow = _snow;
		this._isfire = _isfire;
	}
}
