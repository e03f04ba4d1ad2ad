/*
 * A dated span from Debut to Fin with a closing flag and two entry numbers, plus nested Periode
 * records that each point back to one Exercice through IdExercice and carry their own order,
 * dates, description and closing flag.
 */
using System;

namespace Interfaces.Comptabilite
{
    public class Exercice
    {
        public int IdExercice { get; set; }
        public int Numero { get; set; }
        /// <summary>
        /// Debut and Fin are not set by the constructor and stay DateTime.MinValue until assigned;
        /// nothing here checks that Debut comes before Fin.
        /// </summary>
        public DateTime Debut { get; set; }
        public DateTime Fin { get; set; }
        /// <summary>
        /// These three members are not set by the constructor and default to 0,
        /// 0 and false.
        /// </summary>
        public int NumeroEcritureAjustement { get; set; }
        public int NumeroEcritureOuverture { get; set; }
        public bool Fermer { get; set; }

        public Exercice(int idExercice, int num)
        {
            IdExercice = idExercice;
            Numero = num;
        }

        public class Periode
        {
            public int IdPeriode { get; set; }
            /// <summary>
            /// Get-only, so a period cannot be moved to another Exercice after construction.
            /// </summary>
            public int IdExercice { get; }
            public int Ordre { get; set; }
            public DateTime Debut { get; set; }
            public DateTime Fin { get; set; }
            public string Description { get; set; }
            public bool Fermer { get; set; }

            public Periode(int idPer, int idExercice)
            {
                IdPeriode = idPer;
                IdExercice = idExercice;
            }
        }
    }
}
