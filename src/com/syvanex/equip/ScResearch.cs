/*
 * Carries a group id, an ordered list of ints and a cost as protocol message 786450, and process
 * passes the message to ResearchManager.Response. On the stream the group id comes first, then the
 * list as a compact count followed by one int per item, and then the cost. unmarshal appends to
 * the list created by the parameterless constructor, so the items keep the order they were written
 * in.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScResearch : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786450;
		
		public int groupid;
		public System.Collections.Generic.LinkedList<int> items;
		public int cost;
		
		public ScResearch()
		{
			this.items = new System.Collections.Generic.LinkedList<int>();
		}
		
		public ScResearch(int _groupid_, System.Collections.Generic.LinkedList<int> _items_, int _cost_)
		{
			this.groupid = _groupid_;
			this.items = _items_;
			this.cost = _cost_;
		}
		
		protected override void process()
		{
			// protocol handle
			ResearchManager.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal((int)groupid);
			// The count comes before the items so the reader knows where the list ends and the
			// cost begins.
			_os_.compact_uint32(this.items.Count);
			
			foreach (int val in this.items)
			{
				_os_.marshal((int)val);
			}
			
			_os_.marshal((int)cost);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.groupid = _os_.unmarshal_int();
			
			int size_ = _os_.uncompact_uint32();
			
			// The post-decrement tests the old count, so a count of 3 runs the loop three times,
			// and a count of zero or less reads no items.
			while(size_ -- > 0)
			{
				int val = _os_.unmarshal_int();
				
				// AddLast keeps the stream order, so items written as 5, 8, 2 come back as 5, 8,
				// 2.
				this.items.AddLast(val);
			}
			
			// The cost is read only after every list item has been consumed, matching its place
			// last in marshal.
			this.cost = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScResearch)
			{
				ScResearch _o_ = (ScResearch)_o1_;
				if (this.groupid != _o_.groupid)
				    	return false;
						
				if (!this.items.Equals(_o_.items))
				    	return false;				    
						
				if (this.cost != _o_.cost)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			h__ += this.groupid;
			h__ += this.items.GetHashCode();
			h__ += this.cost;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			strBuf__.Append((int)this.groupid).Append(",");
			strBuf__.Append(this.items).Append(",");
			strBuf__.Append((int)this.cost).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				return new ScResearch();
			}
			#endregion
		}
		#endregion
	}
}
