/*
 * Carries two int-to-int maps, parts and transformgun, as protocol message 786456, and process
 * passes the message to ResearchManager.Response. Each map goes on the stream as a compact count
 * followed by key and value ints, with parts first and transformgun second. The Factory's instance
 * starts with two empty dictionaries that unmarshal then fills, so the read order must match the
 * write order exactly.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScPartsInfo : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786456;
		
		public System.Collections.Generic.Dictionary<int, int> parts;
		public System.Collections.Generic.Dictionary<int, int> transformgun;
		
		public ScPartsInfo()
		{
			this.parts = new System.Collections.Generic.Dictionary<int, int>();
			this.transformgun = new System.Collections.Generic.Dictionary<int, int>();
		}
		
		public ScPartsInfo(System.Collections.Generic.Dictionary<int, int> _parts_, System.Collections.Generic.Dictionary<int, int> _transformgun_)
		{
			this.parts = _parts_;
			this.transformgun = _transformgun_;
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
			// Writing the parts count before its pairs lets the reader know where the parts
			// section ends and the transformgun section starts.
			_os_.compact_uint32(this.parts.Count);
			
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in this.parts)
			{
				_os_.marshal((int)pair.Key);
				_os_.marshal((int)pair.Value);
			}
			
			_os_.compact_uint32(this.transformgun.Count);
			
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in this.transformgun)
			{
				_os_.marshal((int)pair.Key);
				_os_.marshal((int)pair.Value);
			}
			
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Pairs are added into the existing dictionaries. A repeated key within one map makes
			// Dictionary.Add throw, and a count of zero or less adds nothing to that map.
			int size = _os_.uncompact_uint32();
			
			while(size > 0)
			{
				int _key = _os_.unmarshal_int();
				int _value =_os_.unmarshal_int();
				this.parts.Add(_key, _value);
				
				size--;
			}
			
			// The same size variable is reused for the second map's count, which is read only
			// after all the parts pairs have been consumed.
			size = _os_.uncompact_uint32();
			
			while(size > 0)
			{
				int _key = _os_.unmarshal_int();
				int _value =_os_.unmarshal_int();
				this.transformgun.Add(_key, _value);
				
				size--;
			}
			
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScPartsInfo)
			{
				ScPartsInfo _o_ = (ScPartsInfo)_o1_;
				if (!this.parts.Equals(_o_.parts))
				    	return false;				    
						
				if (!this.transformgun.Equals(_o_.transformgun))
				    	return false;				    
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			h__ += this.parts.GetHashCode();
			h__ += this.transformgun.GetHashCode();
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			strBuf__.Append(this.parts).Append(",");
			strBuf__.Append(this.transformgun).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				// Returns an instance with both dictionaries empty, so unmarshal starts from no
				// entries.
				return new ScPartsInfo();
			}
			#endregion
		}
		#endregion
	}
}
