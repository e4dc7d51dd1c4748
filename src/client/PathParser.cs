/*
 * Builds a resource path by joining a type folder, a side folder and the name. For example
 * RType.Gun, SType.Fps and "M4" give "Gun/Fps/M4".
 */
namespace client
{
    public class PathParser
    {
        public static string FormPath(RType type, SType side, string name)
        {
            System.Text.StringBuilder path = new System.Text.StringBuilder();
            switch (type)
            {
                case RType.Role:
                    path.Append("Role/");
                    break;
                case RType.Gun:
                    path.Append("Gun/");
                    break;
                case RType.Ammo:
                    path.Append("Ammo/");
                    break;
                case RType.Item:
                    path.Append("Item/");
                    break;
                case RType.Shop:
                    path.Append("Shop/");
                    break;
            }
            // An SType with no case here adds no folder, so the name follows the type folder
            // directly; an RType with no case likewise adds nothing.
            switch (side)
            {
                case SType.Fps:
                    path.Append("Fps/");
                    break;
                case SType.Tps:
                    path.Append("Tps/");
                    break;
            }
            path.Append(name);
            return path.ToString();
        }
    }
}
