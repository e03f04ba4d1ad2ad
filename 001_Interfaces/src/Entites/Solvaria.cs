/*
 * Holds a dated file record identified by IdSolvaRia, with a nested class pairing a name with a
 * string array.
 */
using System;

namespace Interfaces.Entites
{
    public class Solvaria
    {
        public Solvaria(int idSolvaRia, DateTime date, string noFichier, string fichier)
        {
            IdSolvaRia = idSolvaRia;
            Date = date;
            NumeroFichier = noFichier;
            Fichier = fichier;
        }

        public int IdSolvaRia { get; set; }
        /// <summary>
        /// Date and Fichier are get-only and fixed by the constructor, while the id and the file
        /// number stay settable.
        /// </summary>
        public DateTime Date { get; }
        public string NumeroFichier { get; set; }
        public string Fichier { get; }

        public class NoteProduitVenduEnLigne
        {
            public string name { get; set; }
            public string[] value { get; set; }
        }
    }
}
