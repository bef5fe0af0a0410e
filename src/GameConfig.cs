/// <summary>
/// Compile-time server endpoints, each built by joining a host, ":", SERVER_PORT and a path
/// segment, either GM or SERVICE_NAME. The two statistics endpoints add fixed API paths on top, the
/// CDN root has no port, and editing SERVER_PORT changes every URL that uses it.
/// </summary>
public class GameConfig{
    public const string SERVER_PORT = "8080";
    public const string SERVICE_NAME = "game_system";
    public const string GM = "gm";
    public const string SERVER_GAME_URL = "http://metrics.service.example:"+SERVER_PORT + "/" + GM;
    public const string SERVER_PAY_URL = "http://billing.service.example:" + SERVER_PORT +"/"+SERVICE_NAME;
    public const string SERVER_USER_URL = "http://accounts.service.example:" + SERVER_PORT + "/" + SERVICE_NAME;
    public const string SERVER_TEST_URL = "http://portal.service.example:" + SERVER_PORT + "/" + SERVICE_NAME;
    public const string STATISTICS_PAY = "http://billing.service.example:" + SERVER_PORT +"/"+SERVICE_NAME+ "/interfaces/itemSold.do";
    public const string STATISTICS_EVENT = "http://metrics.service.example:"+SERVER_PORT +"/"+GM+"/statistics_slog/api_behavior";
    public const string SERVER_CDN_URL = "http://assets.service.example";
}
