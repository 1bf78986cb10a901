/*
 * Holds one record of fifteen text values, each stored exactly as passed to the constructor with
 * no parsing or checks, so callers must convert any numbers, flags or positions themselves.
 */
using UnityEngine;

public class MyAvatarData
{
	public string _id;
	public string _name;
	public string _role;
	public string _isleft;
	public string _is_top;
	public string _move_type;
	public string _flypos;
	public string _hit_rect;
	public string _head_rect;
	public string _bloodheight;
	public string _thunderpos;
	public string _sheeppos;
	public string _xml;
	public string _plist;
	public string _png;
	
	/// <summary>
	/// Each parameter shadows the field of the same name, which is why every assignment needs this.
	/// to reach the field.
	/// </summary>
	public MyAvatarData(string _id, string _name, string _role, string _isleft, string _is_top, string _move_type, string _flypos, string _hit_rect, string _head_rect, string _bloodheight, string _thunderpos, string _sheeppos, string _xml, string _plist, string _png)
	{
		// A null argument is stored as null, since nothing here rejects it.
		this._id = _id;
		this._name = _name;
		this._role = _role;
		this._isleft = _isleft;
		this._is_top = _is_top;
		this._move_type = _move_type;
		this._flypos = _flypos;
		this._hit_rect = _hit_rect;
		this._head_rect = _head_rect;
		this._bloodheight = _bloodheight;
		this._thunderpos = _thunderpos;
		this._sheeppos = _sheeppos;
		this._xml = _xml;
		this._plist = _plist;
		this._png = _png;
	}
}
