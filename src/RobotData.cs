/// <summary>
/// Holds a robot's role id, prototype and side, and looks up its descriptor from RobotConfigs once
/// at construction; name and level are then read through that descriptor.
/// </summary>
public sealed class RobotData {
    public RobotData(int roleid, int prototype, int side) {
        this.roleid = roleid;
        this.prototype = prototype;
        this.side = side;
        robotDesc = RobotConfigs.Instance.GetRobotDesc(prototype);
    }

    public int roleid;
    public int prototype;

    public string name {
        get {
            return robotDesc.name;
        }
    }
    public int level {
        get {
            return robotDesc.level;
        }
    }

    public com.syvanex.data.RobotDesc robotDesc { get; private set; }

    public int side;
}
