/*
 * Three small pairs used as items for calendar choices: a schedule type id with its display text,
 * a material disposition with its text, and a reminder value with its text. Each constructor only
 * copies its two arguments, and the setters stay public.
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Horaire;
using RENSATIX.Calendrier;

namespace RENSATIX.Calendrier
{
    public class TypeHoraire
    {
        public int IdType { get; set; }
        public string Valeur { get; set; }

        public TypeHoraire(int id, string display)
        {
            IdType = id;
            Valeur = display;
        }
    }
    public class DispoMateriel
    {
        /// <summary>
        /// The type comes from the DispositionMateriel enum in Entites.Horaire, which is brought
        /// into scope by the static using.
        /// </summary>
        public DispositionMateriel TypeDisposition { get; set; }
        public string ValeurDisposition { get; set; }

        public DispoMateriel(DispositionMateriel type, string val)
        {
            TypeDisposition = type;
            ValeurDisposition = val;
        }
    }
    public class RappelHoraire
    {
        public int RappelHor { get; set; }
        public string ValeurRappel { get; set; }

        public RappelHoraire(int rap, string val)
        {
            RappelHor = rap;
            ValeurRappel = val;
        }
    }
}
