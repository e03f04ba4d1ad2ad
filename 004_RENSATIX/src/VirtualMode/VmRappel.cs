/*
 * VmRappel is an internal row for one reminder, holding its id, reference, client, details, date,
 * delay text and TypeRappel kind. DateRappel is nullable, but the constructor takes a non-nullable
 * DateTime, so objects built through it always have a date.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    class VmRappel
    {
        public int Id { get; set; }
        public string Reference { get; set; }
        public string Client { get; set; }
        public string DetailsRappel { get; set; }
        public DateTime? DateRappel { get; set; }
        public string Retard { get; set; }
        public TypeRappel Type { get; set; }


        public VmRappel(int id, string refer, string nomclient, string details, DateTime date, string ret, TypeRappel type)
        {
            Id = id;
            Reference = refer;
            Client = nomclient;
            DetailsRappel = details;
            DateRappel = date;
            Retard = ret;
            Type = type;

        }

        /// <summary>
        /// There are five kinds, numbered from 0 for transaction through 4 for horaire.
        /// </summary>
        public enum TypeRappel : int
        {
            transaction,
            fournisseurnote,
            fournisseuratt,
            note,
            horaire
        }

    }
}
