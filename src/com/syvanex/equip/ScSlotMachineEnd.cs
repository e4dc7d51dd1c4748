/*
 * A one-integer message of type 786471 holding studypoint. The nested Factory builds an empty
 * instance, and unmarshal reads the integer that marshal writes. process hands the value to
 * Strengthener.End. Equality, hash, text and comparison all reduce to that single value.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSlotMachineEnd : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786471;
		public int studypoint;

		public ScSlotMachineEnd()
		{
            
		}

        public ScSlotMachineEnd(int _studypoint_)
		{
            
			studypoint = _studypoint_;
		}

		protected override void process()
		{
			// If unmarshal has not run on a Factory-made instance, studypoint is still the 0 left
			// by the parameterless constructor, and that 0 is what gets passed.
			Strengthener.End(studypoint);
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
            _os_.marshal(studypoint);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            studypoint = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSlotMachineEnd)
            {
                ScSlotMachineEnd _o_ = (ScSlotMachineEnd)_o1_;
				if (studypoint != _o_.studypoint) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += studypoint;
            return _h_;
        }

        /// <summary>
        /// The value 12 prints as "(12,)", with a comma after the only field.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(studypoint).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Returns the difference of the two values: 12 against 20 gives -8.
		/// </summary>
		public int CompareTo(ScSlotMachineEnd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = studypoint - _o_.studypoint;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
        {
			public Factory()
			{
                
			}

            public xio.Protocol Create()
            {
                return new ScSlotMachineEnd();
            }
        } 
    }
}
