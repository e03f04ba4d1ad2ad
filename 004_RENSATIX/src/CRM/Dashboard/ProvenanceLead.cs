/*
 * Holds one lead-source record for a dashboard: a lead count per provenance, date, user, lead
 * type, won leads, and location data as postal code, city, decimal coordinates and a map type. The
 * constructor copies each argument into its property as given.
 */
using System;

namespace RENSATIX.CRM.Dashboard
{
    public class ProvenanceLead
    {
        public int NombreLead { get; set; }

        public string Provenance { get; set; }

        public DateTime Date { get; set; }

        public int IdUsager { get; set; }

        public string TypeLead { get; set; }

        public string NomUsager { get; set; }

        /// <summary>
        /// Set independently of NombreLead; nothing checks that it stays at or below the lead
        /// count.
        /// </summary>
        public int LeadGagne { get; set; }

        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }

        public string CodePostal { get; set; }
        public string NomVille { get; set; }

        public int TypeMap { get; set; }

        /// <summary>
        /// Arguments are positional and follow a different order from the properties, so callers
        /// must pass latitude before longitude, and the city after both.
        /// </summary>
        public ProvenanceLead(string provenanceLead, int nombreLead, DateTime date,int idusager, string type,string username, int leadgagne, string codepostal, decimal lat, decimal lon, string ville, int typeMap)
        {
            this.Provenance = provenanceLead;
            this.NombreLead = nombreLead;
            this.Date = date;
            this.IdUsager = idusager;   
            this.TypeLead  = type;
            this.NomUsager = username;
            this.LeadGagne = leadgagne;
            this.CodePostal = codepostal;
            this.Latitude = lat;
            this.Longitude = lon;
            this.NomVille = ville;
            this.TypeMap = typeMap;
        }
    }
}
