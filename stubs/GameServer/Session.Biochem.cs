// Plain stand-in of the game's servers: the characters a role has.
using com.syvanex.equip;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The zombie classes the role has (every role the same: those priced at no gems), as a login gets them.</summary>
        void SendActors()
        {
            foreach (var zombie in new FightRules(Catalog).OwnedZombies())
                Send(new ScActorChange(zombie.id, 0));
        }
    }
}
