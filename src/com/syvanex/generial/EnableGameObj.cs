/*
 * A message that names a scene object and gives it a state, and on process switches that object's
 * visibility on or off in the Unity scene. The name goes on the wire as a UTF-16 string, followed
 * by the int state. Names starting with GameUI are toggled with NGUITools.SetActive and rely on a
 * static cache of the object. Names starting with cross toggle the ACrosshair component on the
 * Weapon Camera and stop there. All other objects, GameUI ones included, then have their mesh,
 * skinned mesh and particle emitter components set to the state.
 */
using System;
using xio;
using System.Text;
using UnityEngine;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.generial
{
    public class EnableGameObj : Protocol
    {
        /// <summary>
        /// The name starts empty rather than null, so Equals, GetHashCode and ToString, which call
        /// methods on it, work before unmarshal.
        /// </summary>
        public EnableGameObj()
        {
            objname = string.Empty;
        }

        public EnableGameObj( string _objname_ , int _state_ )
        {
            objname = _objname_;
            state = _state_;
        }

        /// <summary>
        /// Shared by all instances. It holds the GameUI object once found, so the object can still
        /// be reached after it is deactivated, since GameObject.Find only returns active objects.
        /// </summary>
        static GameObject gameui;

	override protected void process()
        {
	    // Only a state of exactly 1 enables; 0, 2 or any other value disables.
	    bool bool_state = (state == 1);
            GameObject go = GameObject.Find(objname);
	    if( objname.StartsWith("GameUI") )
            {
                // When the object is inactive, Find returns null and the cached one is used. The
                // cache is filled only once, from whatever Find returned the first time.
                if( gameui != null && go == null)
                {
                    go = gameui;
                }
	        else if (gameui == null)
	        {
		    gameui = go;
	        }

	        NGUITools.SetActive(go, bool_state);
            }
	    // The crosshair case returns here, so the renderer loops below never run for it.
	    if( objname.StartsWith("cross") )
            {
		go = GameObject.Find("Weapon Camera");
                go.GetComponent<ACrosshair>().enabled = bool_state;
                return;
            }

            // GetComponentsInChildren covers the object itself as well as its active descendants.
            MeshRenderer[] mrs = go.GetComponentsInChildren<MeshRenderer>();
            foreach (var mr in mrs)
            {
                mr.enabled = bool_state;
            }
            SkinnedMeshRenderer[] skms = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var skm in skms)
            {
                skm.enabled = bool_state;
            }
            ParticleEmitter[] pes = go.GetComponentsInChildren<ParticleEmitter>();
            foreach (var pe in pes)
            {
                pe.enabled = bool_state;
            }
        }

	override public int getType()
        {
            return PROTOCOL_TYPE;
        }

        #region ICloneable 成员

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.objname, "utf-16");
            _os_.marshal(this.state);
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.objname = _os_.unmarshal_String("utf-16");
            this.state = _os_.unmarshal_int();
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is EnableGameObj)
            {
                EnableGameObj _o_ = (EnableGameObj)_o1_;
                if (!this.objname.Equals(_o_.objname)) return false;
                if (this.state != _o_.state) return false;
                return true;
            }
            return false;
        }

	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.objname.GetHashCode();
            _h_ += this.state;
            return _h_;
        }

	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Only the name's length is printed, after a T: name "GameUI" with state 1 gives
            // "(T6,1,)".
            _sb_.Append("T").Append(this.objname.Length).Append(",");
            _sb_.Append(this.state).Append(",");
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
                return new EnableGameObj();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 720898;

	public string objname;
	public int state;
    }
}
