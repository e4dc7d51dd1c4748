/*
 * Carries a map from int keys to int values as protocol message 786476, read and written through
 * an OctetsStream. The Factory builds an instance with an empty dictionary, unmarshal fills it
 * from the stream, and process passes the filled dictionary to Strengthener.GunProgress. marshal
 * and unmarshal must keep the same layout: a compact count, then a key int and a value int for
 * each entry.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScGunProgress : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786476;
		
		public System.Collections.Generic.Dictionary<int, int> guns;
		
		public ScGunProgress()
		{
			this.guns = new System.Collections.Generic.Dictionary<int, int>();
		}
		
		public ScGunProgress(System.Collections.Generic.Dictionary<int, int> _guns_)
		{
			this.guns = _guns_;
		}
		
		protected override void process()
		{
			// protocol handle
			Strengthener.GunProgress(this.guns);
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
			// The count goes first so the reader knows how many key/value pairs follow; each pair
			// is written key first, then value.
			_os_.compact_uint32(this.guns.Count);
			
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in this.guns)
			{
				_os_.marshal((int)pair.Key);
				_os_.marshal((int)pair.Value);
			}
			
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Entries are added to the existing dictionary, which the parameterless constructor
			// leaves empty. A key repeated in the stream makes Dictionary.Add throw, and a count
			// of zero or less reads no pairs.
			int size = _os_.uncompact_uint32();
			
			while(size > 0)
			{
				int _key = _os_.unmarshal_int();
				int _value =_os_.unmarshal_int();
				this.guns.Add(_key, _value);
				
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
			
			if (_o1_ is ScGunProgress)
			{
				ScGunProgress _o_ = (ScGunProgress)_o1_;
				if (!this.guns.Equals(_o_.guns))
				    	return false;				    
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			h__ += this.guns.GetHashCode();
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			strBuf__.Append(this.guns).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				// Returns an instance whose dictionary is empty, ready for unmarshal to fill.
				return new ScGunProgress();
			}
			#endregion
		}
		#endregion
	}
}
