/*
 * Plain record pairing an Id with an IdVendeur and a double Participation value.
 */
namespace Interfaces.Entites
{
    public class Equipe
    {
        public int Id { get; set; }
        public int IdVendeur { get; set; }
        public double Participation { get; set; }
        public Equipe()
        { }
    }
}
