/*
 * Carries a ShootDamage record and an int shooterid, and on processing passes both to
 * ClientManager.Shoot. On the stream the ShootDamage comes first, through its own marshal,
 * followed by shooterid as an int. The nested Factory returns an instance whose shoot field
 * already holds a fresh ShootDamage, which unmarshal fills in place.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScShoot : Protocol
    {
        public const int PROTOCOL_TYPE = 1441898;
    	
    	/// <summary>
    	/// Initialized here so that unmarshal can fill it in place. The two-argument constructor
    	/// replaces it with the caller's object by reference.
    	/// </summary>
    	public ShootDamage shoot = new ShootDamage();
    	public int shooterid;
    	
        protected override void process() 
        {
            ClientManager.Shoot(shooterid, shoot);
        }

        public ScShoot()
        {
        }

        public ScShoot(ShootDamage _shoot_, int _shooterid_)
        {
            shoot = _shoot_;
            shooterid = _shooterid_;
        }

        public override int getType() 
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_() 
        {
            // The message is valid exactly when the nested ShootDamage validates; shooterid is not
            // checked.
            if (!shoot._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(shoot); 
            _os_.marshal(shooterid); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads into the existing shoot object rather than creating a new one, so that object
            // must be non-null at this point. It must also be read before shooterid, matching
            // marshal.
            shoot.unmarshal(_os_); 
            shooterid = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScShoot)
        	{
        		ScShoot _o_ = (ScShoot)_o1_;
                if(!shoot.Equals(_o_.shoot)) return false;
                if(shooterid != _o_.shooterid) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	// Adds the ShootDamage's own hash to shooterid.
        	_h_ += shoot.GetHashCode();
        	_h_ += shooterid;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(shoot).Append(",");
        	_sb_.Append(shooterid).Append(",");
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
	            return new ScShoot(); 
	        }
	    }
	}
}
