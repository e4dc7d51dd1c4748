/*
 * Carries an id, a return code and a cost as protocol message 786444, and process passes the
 * message to EquipManager.Response. The three ints go on the stream in the order id, retcode,
 * cost, and unmarshal reads them back in that same order.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScRepairEquipGroupRet : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786444;
		
		public int id;
		public int retcode;
		public int cost;
		
		public ScRepairEquipGroupRet()
		{
		}
		
		public ScRepairEquipGroupRet(int _id_, int _retcode_, int _cost_)
		{
			this.id = _id_;
			this.retcode = _retcode_;
			this.cost = _cost_;
		}
		
		protected override void process()
		{
			// protocol handle
			EquipManager.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// Returns true for every instance, so no field value is rejected here.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal((int)id);
			_os_.marshal((int)retcode);
			_os_.marshal((int)cost);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads back in the order marshal wrote: id, then retcode, then cost.
			this.id = _os_.unmarshal_int();
			this.retcode = _os_.unmarshal_int();
			this.cost = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScRepairEquipGroupRet)
			{
				ScRepairEquipGroupRet _o_ = (ScRepairEquipGroupRet)_o1_;
				if (this.id != _o_.id)
				    	return false;
						
				if (this.retcode != _o_.retcode)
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
			// Sums the fields, so id 3, retcode 0 and cost 50 hash to 53.
			h__ += this.id;
			h__ += this.retcode;
			h__ += this.cost;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			// Each value gets a trailing comma, so id 3, retcode 0 and cost 50 print as (3,0,50,).
			strBuf__.Append((int)this.id).Append(",");
			strBuf__.Append((int)this.retcode).Append(",");
			strBuf__.Append((int)this.cost).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Orders by id, then retcode, then cost, returning the first nonzero difference; (3, 0,
		/// 50) against (3, 1, 50) gives -1.
		/// </summary>
		public int CompareTo(ScRepairEquipGroupRet _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.id - _o_.id;
			if (0 != c) return c;
			c = this.retcode - _o_.retcode;
			if (0 != c) return c;
			c = this.cost - _o_.cost;
			if (0 != c) return c;
			return c;
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				return new ScRepairEquipGroupRet();
			}
			#endregion
		}
		#endregion
	}
}
