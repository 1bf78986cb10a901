/*
 * Holds rows of tabular game data as plain objects, one class per table, with every column kept as
 * a public string. Each constructor takes one argument per field and copies it into the field of
 * the same name, with no parsing, trimming or validation. Values therefore reach readers exactly
 * as supplied, null or empty text included, and any conversion to numbers or flags happens
 * wherever a field is read. Fields stay writable after construction, so any holder of an instance
 * can change them.
 */
using UnityEngine;

 /// <summary>
 /// Carries 26 string fields, and the constructor takes 26 string parameters. A caller that builds
 /// one from a row must pass the columns in exactly the parameter order, because two swapped
 /// strings still compile and only show up as wrong values at run time.
 /// </summary>
 public class MyBullet{
	public string _id;
	public string _type;
	public string _maxframe;
	public string _buffid;
	public string _crit;
	public string _speed;
	/// <summary>
	/// _off_set_min and _offset are separate fields filled from separate arguments; nothing here
	/// relates one to the other.
	/// </summary>
	public string _off_set_min;
	public string _offset;
	public string _offset_ratio;
	public string _dis_max;
	public string _hit_range;
	public string _penetrate;
	public string _endatk;
	public string _fadeout;
	public string _fly_to_end;
	public string _hit_type;
	public string _attack;
	public string _pic;
	public string _effect;
	public string _effpath;
	public string _explode;
	public string _max;
	public string _explode_sound;
	public string _shake;
	public string _shake_length;
	public string _des;


	/// <summary>
	/// Each parameter shares its field's name and hides it inside the body, which is why every
	/// assignment uses this; without the prefix a parameter would be assigned to itself and the
	/// field would stay null.
	/// </summary>
	public MyBullet(string _id, string _type,string _maxframe,string _buffid,string _crit,string _speed,string _off_set_min,string _offset,string _offset_ratio,string _dis_max,string _hit_range,string _penetrate,string _endatk,string _fadeout,string _fly_to_end,string _hit_type,string _attack,string _pic,string _effect,string _effpath,string _explode,string _max,string _explode_sound,string _shake,string _shake_length,string _des){
		this._id=_id;
		this._type=_type;
		this._maxframe=_maxframe;
		this._buffid=_buffid;
		this._crit=_crit;
		this._speed=_speed;
		this._off_set_min=_off_set_min;
		this._offset=_offset;
		this._offset_ratio=_offset_ratio;
		this._dis_max=_dis_max;
		this._hit_range=_hit_range;
		this._penetrate=_penetrate;
		this._endatk=_endatk;
		this._fadeout=_fadeout;
		this._fly_to_end=_fly_to_end;
		this._hit_type=_hit_type;
		this._attack=_attack;
		this._pic=_pic;
		this._effect=_effect;
		this._effpath=_effpath;
		this._explode=_explode;
		this._max=_max;
		this._explode_sound=_explode_sound;
		this._shake=_shake;
		this._shake_length=_shake_length;
		this._des=_des;
	}

 }
   /// <summary>
   /// Five string fields with a matching five-argument constructor; _drop_hat_percent is kept as
   /// text, so a reader wanting a number has to parse it and deal with a value that does not parse.
   /// </summary>
   public class MyChange{
	public string _id;
	public string _name;
	public string _bones;
	public string _drop_hat_percent;
	public string _drop_change;


	public MyChange(string _id, string _name,string _bones,string _drop_hat_percent,string _drop_change){
		this._id=_id;
		this._name=_name;
		this._bones=_bones;
		this._drop_hat_percent=_drop_hat_percent;
		this._drop_change=_drop_change;
	}

 }
   /// <summary>
   /// Three fields, _id, _name and _iconpath, all stored exactly as passed; an empty or null
   /// _iconpath is accepted without complaint.
   /// </summary>
   public class MyChatRole{
	public string _id;
	public string _name;
	public string _iconpath;


	public MyChatRole(string _id, string _name,string _iconpath){
		this._id=_id;
		this._name=_name;
		this._iconpath=_iconpath;
	}

 }
   /// <summary>
   /// Pairs an _id with a _code, a _name and a _reward; the constructor does not check that _code
   /// is unique or non-empty, so two rows with the same _code both construct normally.
   /// </summary>
   public class MyCodeExchance{
	public string _id;
	public string _code;
	public string _name;
	public string _reward;


	public MyCodeExchance(string _id, string _code,string _name,string _reward){
		this._id=_id;
		this._code=_code;
		this._name=_name;
		this._reward=_reward;
	}

 }
   /// <summary>
   /// Fifteen string fields; _start, _end, _scale, _speed and the three _ani entries are all text,
   /// and the constructor accepts any combination, including an _end that would compare below
   /// _start once parsed.
   /// </summary>
   public class MyEffect{
	public string _id;
	public string _des;
	public string _path;
	public string _name;
	public string _start;
	public string _end;
	public string _ancpoint;
	public string _scale;
	public string _isfront;
	public string _once;
	public string _callback;
	public string _ani1;
	public string _ani2;
	public string _ani3;
	public string _speed;


	/// <summary>
	/// All fifteen arguments are required, with no defaults or overloads, so callers supply a
	/// value, possibly empty, for every column.
	/// </summary>
	public MyEffect(string _id, string _des,string _path,string _name,string _start,string _end,string _ancpoint,string _scale,string _isfront,string _once,string _callback,string _ani1,string _ani2,string _ani3,string _speed){
		this._id=_id;
		this._des=_des;
		this._path=_path;
		this._name=_name;
		this._start=_start;
		this._end=_end;
		this._ancpoint=_ancpoint;
		this._scale=_scale;
		this._isfront=_isfront;
		this._once=_once;
		this._callback=_callback;
		this._ani1=_ani1;
		this._ani2=_ani2;
		this._ani3=_ani3;
		this._speed=_speed;
	}

 }
   /// <summary>
   /// Twenty-three fields per row; _monsters, _conds, _levels and _drop_info are single strings
   /// stored whole, and the constructor does not split or inspect them.
   /// </summary>
   public class MyGameData{
	public string _id;
	public string _type;
	public string _name;
	public string _energy;
	public string _isUFO;
	public string _time_UFO;
	public string _ufo_drop_info;
	public string _deck;
	public string _isboss;
	public string _boss_path;
	public string _monsters;
	public string _conds;
	public string _levels;
	public string _barrel;
	public string _hp;
	public string _reward;
	public string _coin;
	public string _drop_ratio;
	public string _drop_info;
	public string _drop_num;
	public string _drop_box;
	public string _chat1;
	public string _chat2;


	/// <summary>
	/// Callers pass 23 values by position; because every parameter is a string, a call that is off
	/// by one place still compiles and fills the wrong fields.
	/// </summary>
	public MyGameData(string _id, string _type,string _name,string _energy,string _isUFO,string _time_UFO,string _ufo_drop_info,string _deck,string _isboss,string _boss_path,string _monsters,string _conds,string _levels,string _barrel,string _hp,string _reward,string _coin,string _drop_ratio,string _drop_info,string _drop_num,string _drop_box,string _chat1,string _chat2){
		this._id=_id;
		this._type=_type;
		this._name=_name;
		this._energy=_energy;
		this._isUFO=_isUFO;
		this._time_UFO=_time_UFO;
		this._ufo_drop_info=_ufo_drop_info;
		this._deck=_deck;
		this._isboss=_isboss;
		this._boss_path=_boss_path;
		this._monsters=_monsters;
		this._conds=_conds;
		this._levels=_levels;
		this._barrel=_barrel;
		this._hp=_hp;
		this._reward=_reward;
		this._coin=_coin;
		this._drop_ratio=_drop_ratio;
		this._drop_info=_drop_info;
		this._drop_num=_drop_num;
		this._drop_box=_drop_box;
		this._chat1=_chat1;
		this._chat2=_chat2;
	}

 }
   /// <summary>
   /// Twelve fields; _startid, _addid and _next are plain strings, so no link to another MyGuide is
   /// resolved or verified when a row is built.
   /// </summary>
   public class MyGuide{
	public string _id;
	public string _startid;
	public string _addid;
	public string _next;
	public string _type;
	public string _cond;
	public string _value;
	public string _bindwin;
	public string _bindbtn;
	public string _girlpos;
	public string _girldir;
	public string _txt;


	public MyGuide(string _id, string _startid,string _addid,string _next,string _type,string _cond,string _value,string _bindwin,string _bindbtn,string _girlpos,string _girldir,string _txt){
		this._id=_id;
		this._startid=_startid;
		this._addid=_addid;
		this._next=_next;
		this._type=_type;
		this._cond=_cond;
		this._value=_value;
		this._bindwin=_bindwin;
		this._bindbtn=_bindbtn;
		this._girlpos=_girlpos;
		this._girldir=_girldir;
		this._txt=_txt;
	}

 }
   /// <summary>
   /// Smallest row type: an _id and a _des, both copied as given.
   /// </summary>
   public class MyInformation{
	public string _id;
	public string _des;


	public MyInformation(string _id, string _des){
		this._id=_id;
		this._des=_des;
	}

 }
   /// <summary>
   /// Holds _id, _days and _reward as text; _days is not converted, so it orders as a string unless
   /// a reader parses it, for example "10" sorts before "9".
   /// </summary>
   public class MyLoginReward{
	public string _id;
	public string _days;
	public string _reward;


	public MyLoginReward(string _id, string _days,string _reward){
		this._id=_id;
		this._days=_days;
		this._reward=_reward;
	}

 }
   /// <summary>
   /// Thirty fields, all strings; _isAlly, _is_puton_self and _can_unlock stay text, so what counts
   /// as true depends on how each reader compares them.
   /// </summary>
   public class MyMonster{
	public string _id;
	public string _name;
	public string _toolid;
	public string _avatar;
	public string _bodysize;
	public string _birthpos;
	public string _bulletpos;
	public string _skill;
	public string _skill_s;
	public string _buff_def;
	public string _hp;
	public string _hurt_change_percent;
	public string _dead_sound;
	public string _thunderbuff;
	public string _barrelhp;
	public string _icon;
	public string _des;
	public string _des_info;
	public string _isAlly;
	public string _is_puton_self;
	public string _costtype;
	public string _unlock_cost_type;
	public string _unlock_cost;
	public string _upgrade_cost;
	public string _max_level;
	public string _can_unlock;
	public string _atk_dec;
	public string _atk_num;
	public string _unlock_des;
	public string _pay_code;


	/// <summary>
	/// Thirty positional string parameters; the assignment list below covers each one, so every
	/// field reflects its argument right after construction.
	/// </summary>
	public MyMonster(string _id, string _name,string _toolid,string _avatar,string _bodysize,string _birthpos,string _bulletpos,string _skill,string _skill_s,string _buff_def,string _hp,string _hurt_change_percent,string _dead_sound,string _thunderbuff,string _barrelhp,string _icon,string _des,string _des_info,string _isAlly,string _is_puton_self,string _costtype,string _unlock_cost_type,string _unlock_cost,string _upgrade_cost,string _max_level,string _can_unlock,string _atk_dec,string _atk_num,string _unlock_des,string _pay_code){
		this._id=_id;
		this._name=_name;
		this._toolid=_toolid;
		this._avatar=_avatar;
		this._bodysize=_bodysize;
		this._birthpos=_birthpos;
		this._bulletpos=_bulletpos;
		this._skill=_skill;
		this._skill_s=_skill_s;
		this._buff_def=_buff_def;
		this._hp=_hp;
		this._hurt_change_percent=_hurt_change_percent;
		this._dead_sound=_dead_sound;
		this._thunderbuff=_thunderbuff;
		this._barrelhp=_barrelhp;
		this._icon=_icon;
		this._des=_des;
		this._des_info=_des_info;
		this._isAlly=_isAlly;
		this._is_puton_self=_is_puton_self;
		this._costtype=_costtype;
		this._unlock_cost_type=_unlock_cost_type;
		this._unlock_cost=_unlock_cost;
		this._upgrade_cost=_upgrade_cost;
		this._max_level=_max_level;
		this._can_unlock=_can_unlock;
		this._atk_dec=_atk_dec;
		this._atk_num=_atk_num;
		this._unlock_des=_unlock_des;
		this._pay_code=_pay_code;
	}

 }
   /// <summary>
   /// Four text fields copied straight through; _etc gets no special handling.
   /// </summary>
   public class MyMsg{
	public string _id;
	public string _name;
	public string _des;
	public string _etc;


	public MyMsg(string _id, string _name,string _des,string _etc){
		this._id=_id;
		this._name=_name;
		this._des=_des;
		this._etc=_etc;
	}

 }
   /// <summary>
   /// Seven fields: _id, _name and five further strings; the _pay_code values in MyMonster, MyTool,
   /// MyWeapon and MyStore are stored without being matched against this type's _id.
   /// </summary>
   public class MyPayCode{
	public string _id;
	public string _name;
	public string _andgame;
	public string _wogame;
	public string _egame;
	public string _dcn;
	public string _yyh;


	public MyPayCode(string _id, string _name,string _andgame,string _wogame,string _egame,string _dcn,string _yyh){
		this._id=_id;
		this._name=_name;
		this._andgame=_andgame;
		this._wogame=_wogame;
		this._egame=_egame;
		this._dcn=_dcn;
		this._yyh=_yyh;
	}

 }
   /// <summary>
   /// Eight fields; _price, _cost_type and _one_time are strings, so the constructor accepts
   /// non-numeric or empty prices.
   /// </summary>
   public class MyPerBatlleBuff{
	public string _id;
	public string _name;
	public string _prop_name;
	public string _property;
	public string _cost_type;
	public string _price;
	public string _one_time;
	public string _icon;


	public MyPerBatlleBuff(string _id, string _name,string _prop_name,string _property,string _cost_type,string _price,string _one_time,string _icon){
		this._id=_id;
		this._name=_name;
		this._prop_name=_prop_name;
		this._property=_property;
		this._cost_type=_cost_type;
		this._price=_price;
		this._one_time=_one_time;
		this._icon=_icon;
	}

 }
   /// <summary>
   /// Five fields including _ver and _md5, stored verbatim; no comparison or hashing takes place on
   /// construction.
   /// </summary>
   public class MyResource{
	public string _id;
	public string _pic;
	public string _type;
	public string _ver;
	public string _md5;


	public MyResource(string _id, string _pic,string _type,string _ver,string _md5){
		this._id=_id;
		this._pic=_pic;
		this._type=_type;
		this._ver=_ver;
		this._md5=_md5;
	}

 }
   /// <summary>
   /// Eight fields with a matching constructor; _unlock_cost_type and _unlock_cost are independent
   /// strings, so a row can carry one without the other.
   /// </summary>
   public class MyRole{
	public string _id;
	public string _name;
	public string _des;
	public string _avatar;
	public string _bodysize;
	public string _ui_bg;
	public string _unlock_cost_type;
	public string _unlock_cost;


	public MyRole(string _id, string _name,string _des,string _avatar,string _bodysize,string _ui_bg,string _unlock_cost_type,string _unlock_cost){
		this._id=_id;
		this._name=_name;
		this._des=_des;
		this._avatar=_avatar;
		this._bodysize=_bodysize;
		this._ui_bg=_ui_bg;
		this._unlock_cost_type=_unlock_cost_type;
		this._unlock_cost=_unlock_cost;
	}

 }
   /// <summary>
   /// Twenty fields; _bulletid and _tool_id are stored as given, with no check against MyBullet._id
   /// or MyTool._id, so a dangling reference constructs normally.
   /// </summary>
   public class MySkill{
	public string _id;
	public string _name;
	public string _type;
	public string _explode;
	public string _hitrun;
	public string _bulletid;
	public string _continue_cd;
	public string _speed;
	public string _atk_range;
	public string _range_offset;
	public string _atk_cd;
	public string _atk_speed;
	public string _attack;
	public string _atk_wait;
	public string _atk_sound;
	public string _sp_sound;
	public string _call_id;
	public string _call_pos;
	public string _sptype;
	public string _tool_id;


	public MySkill(string _id, string _name,string _type,string _explode,string _hitrun,string _bulletid,string _continue_cd,string _speed,string _atk_range,string _range_offset,string _atk_cd,string _atk_speed,string _attack,string _atk_wait,string _atk_sound,string _sp_sound,string _call_id,string _call_pos,string _sptype,string _tool_id){
		this._id=_id;
		this._name=_name;
		this._type=_type;
		this._explode=_explode;
		this._hitrun=_hitrun;
		this._bulletid=_bulletid;
		this._continue_cd=_continue_cd;
		this._speed=_speed;
		this._atk_range=_atk_range;
		this._range_offset=_range_offset;
		this._atk_cd=_atk_cd;
		this._atk_speed=_atk_speed;
		this._attack=_attack;
		this._atk_wait=_atk_wait;
		this._atk_sound=_atk_sound;
		this._sp_sound=_sp_sound;
		this._call_id=_call_id;
		this._call_pos=_call_pos;
		this._sptype=_sptype;
		this._tool_id=_tool_id;
	}

 }
   /// <summary>
   /// Five fields: _id, _path, _funcid, _max and _time, each copied from the constructor argument
   /// of the same name.
   /// </summary>
   public class MySound{
	public string _id;
	public string _path;
	public string _funcid;
	public string _max;
	public string _time;


	public MySound(string _id, string _path,string _funcid,string _max,string _time){
		this._id=_id;
		this._path=_path;
		this._funcid=_funcid;
		this._max=_max;
		this._time=_time;
	}

 }
   /// <summary>
   /// Thirteen fields; _cost, _goods and _expend are separate strings, and the constructor neither
   /// parses nor cross-checks them.
   /// </summary>
   public class MyStore{
	public string _id;
	public string _type;
	public string _name;
	public string _cost;
	public string _goods;
	public string _expend;
	public string _level;
	public string _icon;
	public string _des;
	public string _othertype;
	public string _prop;
	public string _pay_type;
	public string _pay_code;


	/// <summary>
	/// _pay_type and _pay_code are copied separately; the constructor does not require one when the
	/// other is present.
	/// </summary>
	public MyStore(string _id, string _type,string _name,string _cost,string _goods,string _expend,string _level,string _icon,string _des,string _othertype,string _prop,string _pay_type,string _pay_code){
		this._id=_id;
		this._type=_type;
		this._name=_name;
		this._cost=_cost;
		this._goods=_goods;
		this._expend=_expend;
		this._level=_level;
		this._icon=_icon;
		this._des=_des;
		this._othertype=_othertype;
		this._prop=_prop;
		this._pay_type=_pay_type;
		this._pay_code=_pay_code;
	}

 }
   /// <summary>
   /// The largest row type, with 45 string fields and a 45-argument constructor; every argument is
   /// a string, so passing two columns in the wrong order still compiles and only shows up as wrong
   /// values at run time.
   /// </summary>
   public class MyTool{
	public string _id;
	public string _name;
	public string _type;
	public string _buffid;
	public string _skillid;
	public string _speed;
	public string _cost_type;
	public string _unlock_cost_type;
	public string _price;
	public string _upgrade_cost;
	public string _unlock_num;
	public string _unlock_cost;
	public string _max_level;
	public string _atk;
	public string _y_range;
	public string _range;
	public string _icon;
	public string _pic;
	public string _throwfromrole;
	public string _endy;
	public string _body_effect_pos;
	public string _body_effect;
	public string _explode;
	public string _throw_sound;
	public string _shake;
	public string _shake_length;
	public string _explode_sound;
	public string _is_font;
	public string _hp;
	public string _broke;
	public string _broke_pic;
	public string _blinkscreen;
	public string _can_take;
	public string _midy;
	public string _count_max;
	public string _store_count;
	public string _login_reward;
	public string _tool_lottery;
	public string _can_unlock;
	public string _des;
	public string _des_ui;
	public string _atk_dec;
	public string _atk_num;
	public string _boss_reward;
	public string _pay_code;


	/// <summary>
	/// Each line below copies one argument into the field of the same name; a field missing from
	/// this list would stay null even though the caller passed a value.
	/// </summary>
	public MyTool(string _id, string _name,string _type,string _buffid,string _skillid,string _speed,string _cost_type,string _unlock_cost_type,string _price,string _upgrade_cost,string _unlock_num,string _unlock_cost,string _max_level,string _atk,string _y_range,string _range,string _icon,string _pic,string _throwfromrole,string _endy,string _body_effect_pos,string _body_effect,string _explode,string _throw_sound,string _shake,string _shake_length,string _explode_sound,string _is_font,string _hp,string _broke,string _broke_pic,string _blinkscreen,string _can_take,string _midy,string _count_max,string _store_count,string _login_reward,string _tool_lottery,string _can_unlock,string _des,string _des_ui,string _atk_dec,string _atk_num,string _boss_reward,string _pay_code){
		this._id=_id;
		this._name=_name;
		this._type=_type;
		this._buffid=_buffid;
		this._skillid=_skillid;
		this._speed=_speed;
		this._cost_type=_cost_type;
		this._unlock_cost_type=_unlock_cost_type;
		this._price=_price;
		this._upgrade_cost=_upgrade_cost;
		this._unlock_num=_unlock_num;
		this._unlock_cost=_unlock_cost;
		this._max_level=_max_level;
		this._atk=_atk;
		this._y_range=_y_range;
		this._range=_range;
		this._icon=_icon;
		this._pic=_pic;
		this._throwfromrole=_throwfromrole;
		this._endy=_endy;
		this._body_effect_pos=_body_effect_pos;
		this._body_effect=_body_effect;
		this._explode=_explode;
		this._throw_sound=_throw_sound;
		this._shake=_shake;
		this._shake_length=_shake_length;
		this._explode_sound=_explode_sound;
		this._is_font=_is_font;
		this._hp=_hp;
		this._broke=_broke;
		this._broke_pic=_broke_pic;
		this._blinkscreen=_blinkscreen;
		this._can_take=_can_take;
		this._midy=_midy;
		this._count_max=_count_max;
		this._store_count=_store_count;
		this._login_reward=_login_reward;
		this._tool_lottery=_tool_lottery;
		this._can_unlock=_can_unlock;
		this._des=_des;
		this._des_ui=_des_ui;
		this._atk_dec=_atk_dec;
		this._atk_num=_atk_num;
		this._boss_reward=_boss_reward;
		this._pay_code=_pay_code;
	}

 }
   /// <summary>
   /// Thirty-eight fields; _bulletid, _bulletnum and _bulletpos are three independent strings, and
   /// the constructor does not check that they agree with one another.
   /// </summary>
   public class MyWeapon{
	public string _id;
	public string _name;
	public string _is_puton_self;
	public string _cost_type;
	public string _unlock_cost_type;
	public string _unlock_num;
	public string _unlock_cost;
	public string _max_level;
	public string _upgrade_cost;
	public string _buy_bullet;
	public string _ufo_dropbullet;
	public string _dropbullet;
	public string _lottery_bullet;
	public string _bulletid;
	public string _bulletnum;
	public string _bulletpos;
	public string _continue_cd;
	public string _nolimit;
	public string _clip;
	public string _clip_type;
	public string _loaded_num;
	public string _amm_max;
	public string _first_amm;
	public string _atk_speed;
	public string _atk_wait;
	public string _load_speed;
	public string _load_index;
	public string _load_wait;
	public string _load_wait_continue;
	public string _icon;
	public string _load_sound;
	public string _fire_sound;
	public string _can_unlock;
	public string _des;
	public string _ui_des;
	public string _atk_dec;
	public string _boss_reward;
	public string _pay_code;


	/// <summary>
	/// Callers pass 38 strings by position; a new column needs a field, a parameter here and an
	/// assignment below, and every caller must be updated.
	/// </summary>
	public MyWeapon(string _id, string _name,string _is_puton_self,string _cost_type,string _unlock_cost_type,string _unlock_num,string _unlock_cost,string _max_level,string _upgrade_cost,string _buy_bullet,string _ufo_dropbullet,string _dropbullet,string _lottery_bullet,string _bulletid,string _bulletnum,string _bulletpos,string _continue_cd,string _nolimit,string _clip,string _clip_type,string _loaded_num,string _amm_max,string _first_amm,string _atk_speed,string _atk_wait,string _load_speed,string _load_index,string _load_wait,string _load_wait_continue,string _icon,string _load_sound,string _fire_sound,string _can_unlock,string _des,string _ui_des,string _atk_dec,string _boss_reward,string _pay_code){
		this._id=_id;
		this._name=_name;
		this._is_puton_self=_is_puton_self;
		this._cost_type=_cost_type;
		this._unlock_cost_type=_unlock_cost_type;
		this._unlock_num=_unlock_num;
		this._unlock_cost=_unlock_cost;
		this._max_level=_max_level;
		this._upgrade_cost=_upgrade_cost;
		this._buy_bullet=_buy_bullet;
		this._ufo_dropbullet=_ufo_dropbullet;
		this._dropbullet=_dropbullet;
		this._lottery_bullet=_lottery_bullet;
		this._bulletid=_bulletid;
		this._bulletnum=_bulletnum;
		this._bulletpos=_bulletpos;
		this._continue_cd=_continue_cd;
		this._nolimit=_nolimit;
		this._clip=_clip;
		this._clip_type=_clip_type;
		this._loaded_num=_loaded_num;
		this._amm_max=_amm_max;
		this._first_amm=_first_amm;
		this._atk_speed=_atk_speed;
		this._atk_wait=_atk_wait;
		this._load_speed=_load_speed;
		this._load_index=_load_index;
		this._load_wait=_load_wait;
		this._load_wait_continue=_load_wait_continue;
		this._icon=_icon;
		this._load_sound=_load_sound;
		this._fire_sound=_fire_sound;
		this._can_unlock=_can_unlock;
		this._des=_des;
		this._ui_des=_ui_des;
		this._atk_dec=_atk_dec;
		this._boss_reward=_boss_reward;
		this._pay_code=_pay_code;
	}

 }
