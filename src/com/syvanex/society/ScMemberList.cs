/*
 * Carries one page of entries: pageindex, totalpage, a list of SocietyRoleInfo items and a
 * ranktype. It forwards itself to SocietyManager.Response. On the wire the two page ints come
 * first, then a compact count and each entry, then ranktype last, so a reader has to consume the
 * whole list before ranktype. unmarshal appends entries to the list made by the default
 * constructor, keeping their wire order.
 */
using System.Collections.Generic;
using xio;

namespace com.syvanex.society
{
	public class ScMemberList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310752;
	
		public int pageindex;
		public int totalpage;
		/// <summary>
		/// Entries keep their stream order because unmarshal appends each one at the end.
		/// </summary>
		public LinkedList<SocietyRoleInfo> societylist;
		public int ranktype;
	
		public ScMemberList()
		{
		    this.societylist = new LinkedList<SocietyRoleInfo>();
		}
	
		public ScMemberList( int _pageindex_, int _totalpage_, LinkedList<SocietyRoleInfo> _societylist_, int _ranktype_ )
		{
		    this.pageindex = _pageindex_;
		    this.totalpage = _totalpage_;
		    this.societylist = _societylist_;
		    this.ranktype = _ranktype_;
		}
	
		/*  manager generated protocol process  */
		protected override void process() 
		{
		    SocietyManager.Response(this);
		}
	
		/* getType: 	Method that returns the integer name of the protocol */
		public override int getType() 
		{
		    return PROTOCOL_TYPE;
		}
	
		/* _validator_: Validation function */
		public bool _validator_() 
		{
		    // Fails on the first entry whose own validator fails, and an empty page passes.
		    foreach (SocietyRoleInfo _v_ in societylist)
		    {
				if (!_v_._validator_()) return false;
		    }
	
		    return true;
		}
	
		/* marshal/unmarshal methods */
		public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    _os_.marshal(pageindex);
		    _os_.marshal(totalpage);
		    // The count precedes the entries so unmarshal knows how many SocietyRoleInfo objects
		    // to build.
		    _os_.compact_uint32(societylist.Count);
	
		    foreach (SocietyRoleInfo _v_ in societylist)
		    {
				_os_.marshal(_v_);
		    }
		    // ranktype trails the list, so it can only be read after every entry.
		    _os_.marshal(ranktype);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    pageindex = _os_.unmarshal_int();
		    totalpage = _os_.unmarshal_int();
		    // A zero count skips the loop and goes straight to ranktype.
		    for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; _s_--)
		    {
				SocietyRoleInfo _v_ = new SocietyRoleInfo();
				_v_.unmarshal(_os_);
				societylist.AddLast(_v_);
		    }
		    ranktype = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScMemberList) 
		    {
				ScMemberList _o_ = (ScMemberList) _o1_;
				if (pageindex != _o_.pageindex) return false;
				if (totalpage != _o_.totalpage) return false;
				if (!societylist.Equals(_o_.societylist)) return false;
				if (ranktype != _o_.ranktype) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += pageindex;
		    __h__ += totalpage;
		    __h__ += societylist.GetHashCode();
		    __h__ += ranktype;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( pageindex ).Append(",");
		    __sb__.Append( totalpage ).Append(",");
		    // LinkedList does not override ToString, so this prints the list's type name rather
		    // than its entries.
		    __sb__.Append( societylist ).Append(",");
		    __sb__.Append( ranktype ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScMemberList();
		    }
		}
	}
}
