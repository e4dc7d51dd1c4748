/*
 * Holds a per-player fight result: experience, gold, vip and money amounts, bloodgem counts, a
 * repair cost, a score, and a map from int key to int durability loss. Every value crosses the
 * wire as a plain int except the map, which is written between firstwinbloodgem and reparecost as
 * a compact count followed by key/value pairs. marshal and unmarshal must keep exactly this order,
 * because no field tags are written; process passes the decoded message to FightManager.Response.
 */
using System;
using System.Collections.Generic;

using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScSelfFightDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245215;

		public int exp;
		public int gold;
		public int vipexp;
		public int money;
		public int vipmoney;
		public int bloodgem;
		public int firstwinbloodgem;
		/// <summary>
		/// Key and value are both ints, and each entry is encoded as key then value.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, int> durableloss;
		public int reparecost;
		public int score;

		public ScSelfFightDetail()
		{
			// Only the map needs allocating; the int fields start at zero.
			durableloss = new System.Collections.Generic.Dictionary<int, int>();
		}


		/// <summary>
		/// Stores the passed map reference directly, so later changes the caller makes to it show
		/// up in this message.
		/// </summary>
		public ScSelfFightDetail(int _exp_,int _gold_,int _vipexp_,int _money_,int _vipmoney_,int _bloodgem_,int _firstwinbloodgem_,System.Collections.Generic.Dictionary<int, int> _durableloss_,int _reparecost_,int _score_)
		{
			exp = _exp_;
			gold = _gold_;
			vipexp = _vipexp_;
			money = _money_;
			vipmoney = _vipmoney_;
			bloodgem = _bloodgem_;
			firstwinbloodgem = _firstwinbloodgem_;
			durableloss = _durableloss_;
			reparecost = _reparecost_;
			score = _score_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245215;
		}

		public bool _validator_()
		{
			// There are no nested types with their own checks, so every instance passes.
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(exp);
			_os_.marshal(gold);
			_os_.marshal(vipexp);
			_os_.marshal(money);
			_os_.marshal(vipmoney);
			_os_.marshal(bloodgem);
			_os_.marshal(firstwinbloodgem);
			// Example: a map {1:5, 2:3} writes count 2, then 1, 5, 2, 3 as four ints.
			_os_.compact_uint32(durableloss.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in durableloss)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(reparecost);
			_os_.marshal(score);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			exp = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			vipexp = _os_.unmarshal_int();
			money = _os_.unmarshal_int();
			vipmoney = _os_.unmarshal_int();
			bloodgem = _os_.unmarshal_int();
			firstwinbloodgem = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// A count of zero or less skips the loop and leaves the map as it was.
				for (; size > 0; --size)
				{
					int _k_;
					int _v_;
					_k_ = _os_.unmarshal_int();
					_v_ = _os_.unmarshal_int();
					// Dictionary.Add throws ArgumentException if a key arrives twice, or if the
					// key is already in the map from an earlier decode into the same instance.
					durableloss.Add(_k_, _v_);
				}
			}
			reparecost = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSelfFightDetail)
			{
				ScSelfFightDetail _o_ = (ScSelfFightDetail)_o1_;
				if (exp != _o_.exp) return false;
				if (gold != _o_.gold) return false;
				if (vipexp != _o_.vipexp) return false;
				if (money != _o_.money) return false;
				if (vipmoney != _o_.vipmoney) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (firstwinbloodgem != _o_.firstwinbloodgem) return false;
				if (!durableloss.Equals(_o_.durableloss)) return false;
				if (reparecost != _o_.reparecost) return false;
				if (score != _o_.score) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sums the fields in unchecked int arithmetic, so large totals wrap around rather than
			// throw.
			_h_ += exp;
			_h_ += gold;
			_h_ += vipexp;
			_h_ += money;
			_h_ += vipmoney;
			_h_ += bloodgem;
			_h_ += firstwinbloodgem;
			_h_ += durableloss.GetHashCode();
			_h_ += reparecost;
			_h_ += score;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			// The output looks like "(10,20,...,)", with a comma after every field including the
			// last; the map prints as whatever its own ToString gives.
			_sb_.Append("(");
			_sb_.Append(exp).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(vipexp).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(vipmoney).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(firstwinbloodgem).Append(",");
			_sb_.Append(durableloss).Append(",");
			_sb_.Append(reparecost).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSelfFightDetail();
			}
		}
	}
}
