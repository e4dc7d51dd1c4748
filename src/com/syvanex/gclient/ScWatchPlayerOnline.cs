/*
 * Carries an online flag, a role id, a name, a VIP level and a month-card value. On processing it
 * passes them to WarTalker.Recv in a different order from the fields: roleid, name, monthcard,
 * viplevel, online. On the stream the fields go in declaration order, with the name encoded as
 * UTF-16 between the second and third ints. The nested Factory gives an empty instance for
 * unmarshal to fill.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScWatchPlayerOnline : Protocol
    {
        public const int PROTOCOL_TYPE = 1441956;
    	
    	public int online;
    	public int roleid;
    	/// <summary>
    	/// Starts as an empty string, so Equals, GetHashCode and ToString can call its members on a
    	/// Factory-built instance before unmarshal sets it.
    	/// </summary>
    	public string name = string.Empty;
    	public int viplevel;
    	public int monthcard;
    	
        protected override void process() 
        {
            // The argument order differs from the declaration order, so keep it matched to the
            // parameters of WarTalker.Recv when editing either side.
            WarTalker.Recv(roleid, name, monthcard, viplevel, online);
        }

        public ScWatchPlayerOnline()
        {
        }

        public ScWatchPlayerOnline(int _online_, int _roleid_, string _name_, int _viplevel_, int _monthcard_)
        {
            online = _online_;
            roleid = _roleid_;
            name = _name_;
            viplevel = _viplevel_;
            monthcard = _monthcard_;
        }

        public override int getType() 
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_() 
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(online); 
            _os_.marshal(roleid); 
            // The encoding name must match the one unmarshal passes; otherwise the text is read
            // back as different characters.
            _os_.marshal(name, "utf-16"); 
            _os_.marshal(viplevel); 
            _os_.marshal(monthcard); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            online = _os_.unmarshal_int(); 
            roleid = _os_.unmarshal_int(); 
            // Read third, after online and roleid, exactly where marshal placed the string.
            name = _os_.unmarshal_String("utf-16"); 
            viplevel = _os_.unmarshal_int(); 
            monthcard = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScWatchPlayerOnline)
        	{
        		ScWatchPlayerOnline _o_ = (ScWatchPlayerOnline)_o1_;
                if(online != _o_.online) return false;
                if(roleid != _o_.roleid) return false;
                // string.Equals here compares ordinally, so names that differ only in case count
                // as different.
                if(!name.Equals(_o_.name)) return false;
                if(viplevel != _o_.viplevel) return false;
                if(monthcard != _o_.monthcard) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += online;
        	_h_ += roleid;
        	_h_ += name.GetHashCode();
        	_h_ += viplevel;
        	_h_ += monthcard;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(online).Append(",");
        	_sb_.Append(roleid).Append(",");
        	// Logs only the name's length after a T marker, so the name text never appears. A
        	// five-character name shows as "T5".
        	_sb_.Append("T").Append(name.Length).Append(",");
        	_sb_.Append(viplevel).Append(",");
        	_sb_.Append(monthcard).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

		public class Factory : IFactory
	    {
	        public Factory() 
	        {
	        }

	        public Protocol Create() 
	        {
	            return new ScWatchPlayerOnline(); 
	        }
	    }
	}
}
