/*
 * A message of type 786467 with a multiple value and a list of selected ids. marshal writes
 * multiple, then the list length in compact form, then each id. unmarshal reads the same sequence
 * and appends the ids to selectids. process hands both values to Strengthener.Start. Unlike the
 * single-value messages here, it has no CompareTo.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.equip
{
    public class ScSlotMachineStart : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786467;
		public int multiple;
		public List<int> selectids;

		public ScSlotMachineStart()
		{
            // The Factory path depends on this list existing, because unmarshal adds to it rather
            // than creating one.
            selectids = new List<int>();
		}

        /// <summary>
        /// Stores the caller's list reference, so later changes to that list show up in this
        /// message. A null list makes marshal throw when it reads Count.
        /// </summary>
        public ScSlotMachineStart(int _multiple_, List<int> _selectids_)
		{
            
			multiple = _multiple_;
			selectids = _selectids_;
		}

		protected override void process()
		{
			Strengthener.Start(multiple, selectids);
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
            _os_.marshal(multiple);
			// The count goes first so that unmarshal knows how many ids follow. For ids [4,7], the
			// stream holds multiple, then 2, then 4 and 7.
			_os_.compact_uint32(selectids.Count);
			foreach (int _v_ in selectids)
			{
				_os_.marshal(_v_);
			}
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            multiple = _os_.unmarshal_int();
			// Counts down from the length read from the stream; a length of 0 adds nothing.
			// Because ids are appended, unmarshalling twice into one instance keeps the ids from
			// the first read as well.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
					int _v_ = _os_.unmarshal_int();
					selectids.Add(_v_);
			}
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSlotMachineStart)
            {
                ScSlotMachineStart _o_ = (ScSlotMachineStart)_o1_;
				if (multiple != _o_.multiple) return false;
				if (!selectids.Equals(_o_.selectids)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += multiple;
			_h_ += selectids.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(multiple).Append(",");
			_s_.Append(selectids).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		public class Factory : com.syvanex.io.IFactory
        {
			public Factory()
			{
                
			}

            public xio.Protocol Create()
            {
                return new ScSlotMachineStart();
            }
        } 
    }
}
