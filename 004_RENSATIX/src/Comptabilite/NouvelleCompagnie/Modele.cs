/*
 * Holds three serializable string-to-string dictionaries for tables, views and procedures, each
 * created empty when a new instance is built.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    [Serializable]
    public class Modele
    {
        public Dictionary<string, string> LstTables;
        public Dictionary<string, string> LstViews;
        public Dictionary<string, string> LstProcedures;

        /// <summary>
        /// Creating all three here lets callers add entries right away without first checking for
        /// null.
        /// </summary>
        public Modele()
        {
            LstTables = new Dictionary<string, string>();
            LstViews = new Dictionary<string, string>();
            LstProcedures = new Dictionary<string, string>();
        }
    }
}
