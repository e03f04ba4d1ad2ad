/*
 * Holds one credit-note row for a dashboard: invoice id, client and user names, date, category
 * description, two decimal subtotals and a display type. The constructor copies each argument into
 * its property without validation and starts Count at 1.
 */
using System;

namespace RENSATIX.CRM.Dashboard
{
    public class NoteCredit
    {
        public int idtransactions_facture { get; set; }
        public int Count { get; set; }
        public string NomClient { get; set; }
        public string NomUsager { get; set; }
        public DateTime Date { get; set; }
        public string CategorieDescription { get; set; }
        public decimal soustotalUsager { get; set; }
        public decimal soustotalCategorie { get; set; }

        /// <summary>
        /// An integer taken as passed; nothing here limits its range or gives its values meaning.
        /// </summary>
        public int TypeAffichage { get; set; }

        /// <summary>
        /// Crer un  nouveau object NoteCredit
        /// </summary>
        /// <param name="idfacture"></param>
        /// <param name="client"></param>
        /// <param name="usager"></param>
        /// <param name="date"></param>
        /// <param name="description"></param>
        /// <param name="stUsager"></param>
        /// <param name="stCategorie"></param>
        /// <param name="type"></param>
        public NoteCredit(int idfacture, string client, string usager, DateTime date, string description, decimal stUsager, decimal stCategorie, int type)
        {
            // Count is not a parameter and starts at 1 on every new object; its public setter lets
            // callers change it afterwards.
            Count = 1;
            NomClient = client;
            NomUsager = usager;
            Date = date;
            CategorieDescription = description;
            soustotalUsager = stUsager;
            soustotalCategorie = stCategorie;
            this.idtransactions_facture = idfacture;
            this.TypeAffichage = type;

        }



    }
}
