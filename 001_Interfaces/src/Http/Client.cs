/*
 * Response payload holding one accounting client in its This property.
 */
namespace Interfaces.Http
{
    public partial class Response
    {
        public class Client
        {
            public Interfaces.Comptabilite.Client This { get; set; }
        }
    }
}
