/*
 * Holds one service-call row for the dashboard: its call type, elapsed days, the client's
 * transaction count, opening date, client and supplier names, and two counters supplied by the
 * caller. The constructor copies every argument, and the nested Transaction pairs a client name
 * with a date.
 */
using System;

namespace RENSATIX.CRM.Dashboard
{
    public class AppelDeService
    {
        public string TypeAppel { get; set; }
        public int NbrJoursEcoules { get; set; }
        public int NbrTransactionsDuClient { get; set; }
        public DateTime DateOuverture { get; set; }
        public string NomClient { get; set; }
        public string NomFournisseur { get; set; }
        public string NomFournisseurService { get; set; }
        public int Count { get; set; }

        public int AfficherLesDonnees { get; set; }

        public int CountNonFerme { get; set; }

        public AppelDeService(string type, int nbrjoursecoules, int nbrtransactionsduclient, DateTime date, string nomclient, string nomfournisseur, string nomfournisseurservice, int count, int countNonFerme)
        {
            this.Count = count;
            this.CountNonFerme = countNonFerme;
            this.TypeAppel = type;
            this.NbrJoursEcoules = nbrjoursecoules;
            this.NbrTransactionsDuClient = nbrtransactionsduclient;
            this.DateOuverture = date;
            this.NomClient = nomclient;
            this.NomFournisseur = nomfournisseur;
            this.NomFournisseurService = nomfournisseurservice;
            // No constructor argument sets this flag, so every new instance starts with
            // AfficherLesDonnees at 1 until a caller changes it.
            this.AfficherLesDonnees = 1;
        }


        public class Transaction
        {
            public DateTime Date { get; set; }
            public string NomClient { get; set; }
            public int Count { get; set; }

            public Transaction(string nomclient, DateTime date)
            {
                // Each Transaction starts at a count of one, so summing Count over untouched
                // transactions gives how many there are, for example three transactions sum to 3.
                this.Count = 1;
                this.NomClient = nomclient;
                this.Date = date;
            }

        }


    }
}
