/*
 * Holds one line of a sale transaction: its reference, line number, quantities, client, seller,
 * required date, branch and unit of measure. The two constructors fill overlapping but different
 * sets of fields, and anything a constructor leaves out keeps its default of zero, null or false.
 * The class has no methods, so callers keep the double Qte, the decimal quantities and the two
 * date members consistent.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.BO
{
    public class BV
    {
        public int Ref { get; set; }
        /// <summary>
        /// IdLigneTransaction and several members below are public fields rather than properties,
        /// so code that reflects over properties only will not see them.
        /// </summary>
        public int IdLigneTransaction;
        public int IdTransaction;
        public int IdStock;
        public string Produit { get; set; }
        public int Ligne { get; set; }
        /// <summary>
        /// Qte is a double kept apart from the decimal quantities, and neither constructor sets it.
        /// </summary>
        public double Qte { get; set; }
        public decimal QteVendue;
        public decimal QteExpedie;
        public decimal QteReserve;
        public decimal QteRequise;
        public decimal QteAPrioriser;
        public string Client { get; set; }
        public string Vendeur { get; set; }
        /// <summary>
        /// DateReq is text that neither constructor fills; the constructors store the date in
        /// DateRequise.
        /// </summary>
        public string DateReq { get; set; }
        public DateTime DateRequise;
        public string Succursale;
        public string Statut { get; set; }
        public string NomProjet;
        public string UM;
        public bool Selectionner;
        /// <summary>
        /// SelonHoraire stays null until a caller assigns it, typically with the list from
        /// Horaire.SelonHoraire for the same Ref.
        /// </summary>
        public List<Horaire> SelonHoraire { get; set; }

        public BV()
        { }
        /// <summary>
        /// Fills the shipped and reserved quantities, but leaves IdStock and QteRequise at zero.
        /// </summary>
        public BV(int reference, int idLigneTransac, int ligne, decimal qteVendue, decimal qteExp, string client, string vendeur, DateTime dateReq, string succ, string um, decimal qteRes, int idTransac)
        {
            Ref = reference;
            IdLigneTransaction = idLigneTransac;
            Ligne = ligne;
            QteVendue = qteVendue;
            QteExpedie = qteExp;
            Client = client;
            Vendeur = vendeur;
            DateRequise = dateReq;
            Succursale = succ;
            UM = um;
            QteReserve = qteRes;
            IdTransaction = idTransac;
        }
        /// <summary>
        /// Fills IdStock and QteRequise, but leaves QteExpedie and QteReserve at zero; its
        /// parameter order differs from the first constructor, starting with the line id.
        /// </summary>
        public BV(int idLigneTransac, int reference, string client, string vendeur, DateTime dateReq, int ligne, decimal qteVendue, decimal qteRequise, string succ, string um, int idStck, int idTransac)
        {
            IdLigneTransaction = idLigneTransac;
            Ref = reference;
            Client = client;
            Vendeur = vendeur;
            DateRequise = dateReq;
            Ligne = ligne;
            QteVendue = qteVendue;
            QteVendue = qteVendue;
            QteRequise = qteRequise;
            Succursale = succ;
            UM = um;
            IdStock = idStck;
            IdTransaction = idTransac;
        }
    }
}
