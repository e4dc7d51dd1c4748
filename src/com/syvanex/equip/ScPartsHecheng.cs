/*
 * Carries three ints, parts id, number and gun id, as protocol message 786488, and process passes
 * the whole message to Strengthener.Response. The three fields travel as plain ints in the order
 * partsid, number, gunid, and marshal and unmarshal must both follow that order.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScPartsHecheng : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786488;
		
		public int partsid;
		public int number;
		public int gunid;
		
		public ScPartsHecheng()
		{
		}
		
		public ScPartsHecheng(int _partsid_, int _number_, int _gunid_)
		{
			this.partsid = _partsid_;
			this.number = _number_;
			this.gunid = _gunid_;
		}
		
		protected override void process()
		{
			// protocol handle
			Strengthener.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			// Returns true for every instance, so no combination of field values is rejected here.
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The write order here fixes the byte layout that unmarshal reads back field by field.
			_os_.marshal((int)partsid);
			_os_.marshal((int)number);
			_os_.marshal((int)gunid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.partsid = _os_.unmarshal_int();
			this.number = _os_.unmarshal_int();
			this.gunid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScPartsHecheng)
			{
				ScPartsHecheng _o_ = (ScPartsHecheng)_o1_;
				if (this.partsid != _o_.partsid)
				    	return false;
						
				if (this.number != _o_.number)
				    	return false;
						
				if (this.gunid != _o_.gunid)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			// Sums the three fields, so partsid 2, number 5 and gunid 9 hash to 16; any reordering
			// of the same three values gives the same hash.
			h__ += this.partsid;
			h__ += this.number;
			h__ += this.gunid;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			strBuf__.Append((int)this.partsid).Append(",");
			strBuf__.Append((int)this.number).Append(",");
			strBuf__.Append((int)this.gunid).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Compares partsid, then number, then gunid, stopping at the first nonzero difference; (2,
		/// 5, 9) against (2, 3, 9) gives 2, and all-equal fields give 0.
		/// </summary>
		public int CompareTo(ScPartsHecheng _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.partsid - _o_.partsid;
			if (0 != c) return c;
			c = this.number - _o_.number;
			if (0 != c) return c;
			c = this.gunid - _o_.gunid;
			if (0 != c) return c;
			return c;
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				return new ScPartsHecheng();
			}
			#endregion
		}
		#endregion
	}
}
