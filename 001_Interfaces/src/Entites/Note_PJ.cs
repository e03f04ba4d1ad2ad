/*
 * Holds a note or attachment with title, text, path, date, author and optional file bytes. Its
 * enums cover the note's context and the kind of record.
 */
using System;

namespace Interfaces.Entites
{
    public class Note_PJ
    {
        public Note_PJ(int idNotePJ, int idNote)
        {
            // this. is needed because the parameters share the property names. Without it each
            // parameter would be assigned to itself.
            this.idNotePJ = idNotePJ;
            this.idNote   = idNote;
        }

        public int idNotePJ { get; set; }
        public int idNote { get; set; }
        public string titre { get; set; }
        public string note { get; set; }
        public string path { get; set; }
        public DateTime dateNote { get; set; }
        public int typeNote { get; set; }
        public int afficher { get; set; }
        public int IdUsager { get; set; }
        public string Usager { get; set; }
        public byte[] PieceJointe { get; set; }

        public TypePJ TypePieceJointe { get; set; }

        /// <summary>
        /// Numbered from 1, so an int of 0 matches no member.
        /// </summary>
        public enum TypeNote
        {
            Inventaire = 1,
            AppelService = 2,
            Facture = 3,
            Client = 4,
            fournisseur = 5,
            Soumission = 6,
            Requisition = 7,
            signatureLivraison = 8,
            signatureCueillette = 9,
            Transaction = 10,
            BonRetourClient = 11
        }
        public enum TypePJ
        {
            notepj, notecrm
        }
    }
}
