/*
 * Moves four collections in one message: two int-keyed maps of Property records, a linked list of
 * int ids and an int-keyed map of FightInfo records. Processing passes the message to
 * FriendManager.SynFriendList. marshal writes the collections in a fixed order, each as a compact
 * count followed by its entries. unmarshal reads them back in the same order into the collections
 * made by the parameterless constructor, so a change to one side must be mirrored on the other.
 */
using com.syvanex.io;
using System.Collections.Generic;

namespace com.syvanex.friend
{
public class ScFriendList : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917509;
public System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property> friendlist;
public System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property> blacklist;
/// <summary>
/// Keeps ids in order and, unlike the maps, may hold duplicates.
/// </summary>
public System.Collections.Generic.LinkedList<int> onlinefriends;
public System.Collections.Generic.Dictionary<int, global::com.syvanex.friend.FightInfo> fightfriends;
public ScFriendList()
{
friendlist = new System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property>();
blacklist = new System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property>();
onlinefriends = new System.Collections.Generic.LinkedList<int>();
fightfriends = new System.Collections.Generic.Dictionary<int, global::com.syvanex.friend.FightInfo>();
}
public ScFriendList(System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property> _friendlist_ , System.Collections.Generic.Dictionary<int, global::com.syvanex.user.Property> _blacklist_ , System.Collections.Generic.LinkedList<int> _onlinefriends_ , System.Collections.Generic.Dictionary<int, global::com.syvanex.friend.FightInfo> _fightfriends_ )
{
friendlist = _friendlist_;
blacklist = _blacklist_;
onlinefriends = _onlinefriends_;
fightfriends = _fightfriends_;
}
protected override void process()
{ FriendManager.SynFriendList(this); }
public override int getType()
{
return PROTOCOL_TYPE;
}
/// <summary>
/// Checks each Property and FightInfo value and returns false at the first one that fails. The id
/// list has nothing to check.
/// </summary>
public bool _validator_()
{
foreach (var _v_ in this.friendlist)
{
if (!_v_.Value._validator_()) return false;
}
foreach (var _v_ in this.blacklist)
{
if (!_v_.Value._validator_()) return false;
}
foreach (var _v_ in this.fightfriends)
{
if (!_v_.Value._validator_()) return false;
}
return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
// Counts go out through compact_uint32, while each key and id is written as a full int.
_os_.compact_uint32(friendlist.Count);
foreach (var _v_ in friendlist)
{
_os_.marshal(_v_.Key);
_os_.marshal(_v_.Value);
}
_os_.compact_uint32(blacklist.Count);
foreach (var _v_ in blacklist)
{
_os_.marshal(_v_.Key);
_os_.marshal(_v_.Value);
}
// Ids are written in list order, so the receiver rebuilds the same sequence with AddLast.
_os_.compact_uint32(onlinefriends.Count);
foreach (int _v_ in onlinefriends)
{
_os_.marshal(_v_);
}
_os_.compact_uint32(fightfriends.Count);
foreach (var _v_ in fightfriends)
{
_os_.marshal(_v_.Key);
_os_.marshal(_v_.Value);
}
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
{
// Decoding appends to the existing collections, so calling unmarshal twice on one instance
// accumulates entries. A key repeated in the stream makes Dictionary.Add throw ArgumentException.
int size = _os_.uncompact_uint32();
for (;size > 0;--size)
{
int _k_;
_k_ = _os_.unmarshal_int();
global::com.syvanex.user.Property _v_;
_v_ = new global::com.syvanex.user.Property();
_v_.unmarshal(_os_);
friendlist.Add(_k_, _v_);
}
}
{
int size = _os_.uncompact_uint32();
for (;size > 0;--size)
{
int _k_;
_k_ = _os_.unmarshal_int();
global::com.syvanex.user.Property _v_;
_v_ = new global::com.syvanex.user.Property();
_v_.unmarshal(_os_);
blacklist.Add(_k_, _v_);
}
}
{
int size = _os_.uncompact_uint32();
for (;size > 0;--size)
{
int _v_;
_v_ = _os_.unmarshal_int();
onlinefriends.AddLast(_v_);
}
}
{
// Each FightInfo is created fresh, so no record is shared between keys.
int size = _os_.uncompact_uint32();
for (;size > 0;--size)
{
int _k_;
_k_ = _os_.unmarshal_int();
global::com.syvanex.friend.FightInfo _v_;
_v_ = new global::com.syvanex.friend.FightInfo();
_v_.unmarshal(_os_);
fightfriends.Add(_k_, _v_);
}
}
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScFriendList)
{
ScFriendList _o_ = (ScFriendList)_o1_;
// Dictionary and LinkedList keep the default reference equality, so two messages compare equal
// only when they hold the same collection objects.
if (!this.friendlist.Equals(_o_.friendlist)) return false;
if (!this.blacklist.Equals(_o_.blacklist)) return false;
if (!this.onlinefriends.Equals(_o_.onlinefriends)) return false;
if (!this.fightfriends.Equals(_o_.fightfriends)) return false;
return true;
}
return false;
}
public override int GetHashCode()
{
int _h_=0;
_h_ += this.friendlist.GetHashCode();
_h_ += this.blacklist.GetHashCode();
_h_ += this.onlinefriends.GetHashCode();
_h_ += this.fightfriends.GetHashCode();
return _h_;
}
/// <summary>
/// Appends each collection's default ToString output, which gives its type name rather than its
/// entries.
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.friendlist).Append(",");
_sb_.Append(this.blacklist).Append(",");
_sb_.Append(this.onlinefriends).Append(",");
_sb_.Append(this.fightfriends).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
public class Factory : global::com.syvanex.io.IFactory
{
public Factory()
{

}
public global::xio.Protocol Create()
{
return new global::com.syvanex.friend.ScFriendList();
}
}
}
}
