// Stand-in for the SDK's Globals (game data manager, actor data) that SubForm's site-click report reads through Singleton<Globals>.
public class Globals
{
    public GameDataManager MGameDataManager = new GameDataManager();

    public class GameDataManager
    {
        public ActorData MActorData = new ActorData();
    }

    public class ActorData
    {
        public string PlayerID = string.Empty;
    }
}
