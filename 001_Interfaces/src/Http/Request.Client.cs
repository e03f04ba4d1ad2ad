/*
 * Nests a one-property Client holder inside Request, reached through Request.GetClient.
 */
namespace Interfaces.Http
{
    public partial class Request
    {
        public class Client
        {
            public int IdClient { get; set; }
        }
    }
}
