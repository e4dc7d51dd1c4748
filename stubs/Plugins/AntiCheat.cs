// Plain stand-in for CodeStage Anti-Cheat Toolkit's obscured types (an Asset Store plug-in, no registry package): the value is simply kept as is, without in-memory obscuring.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    [System.Serializable]
    public struct ObscuredFloat : System.IEquatable<ObscuredFloat>, System.IComparable<ObscuredFloat>
    {
        readonly float value;
        ObscuredFloat(float v) { value = v; }

        public static implicit operator ObscuredFloat(float v) { return new ObscuredFloat(v); }
        public static implicit operator float(ObscuredFloat v) { return v.value; }

        public bool Equals(ObscuredFloat other) { return value.Equals(other.value); }
        public int CompareTo(ObscuredFloat other) { return value.CompareTo(other.value); }
        public override bool Equals(object obj) { return obj is ObscuredFloat && Equals((ObscuredFloat)obj); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value.ToString(); }
    }
}
