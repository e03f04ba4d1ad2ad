/*
 * Groups value types that carry computed figures: invoice totals with two taxes, inventory
 * quantities with derived availability, priority quantities, per-order and per-transfer
 * quantities, location picks, a PDF payload, product cost and price, and a set of nullable status
 * values. Structs itself only contains them. Every member struct is mutable with public fields, so
 * a copy taken from a collection or a return value changes independently of the original.
 */
using System;

namespace Interfaces.Entites
{
    public class Structs
    {



        public struct StructTotaux
        {

            public decimal soustotal;

            public decimal taxe1;

            public decimal taxe2;

            public decimal totalTaxe;

            public string libelleTaxe1;

            public string libelleTaxe2;

            /// <summary>
            /// Adds only the subtotal and the two taxes and never reads totalTaxe; for example, 100
            /// + 5 + 9.975 gives 114.975.
            /// </summary>
            public decimal GetTotal => (soustotal + taxe1 + taxe2);


            public StructTotaux(decimal st ,decimal tax1 ,decimal tax2,string lblTax1,string lblTax2)
            {

                soustotal = st;
                taxe1 = tax1;
                taxe2 = tax2;
                libelleTaxe1 = lblTax1;
                libelleTaxe2 = lblTax2;
                // A struct constructor must assign every field, so totalTaxe is set to 0 here; it
                // is not derived from tax1 and tax2 and stays 0 until a caller assigns it.
                totalTaxe = 0;
            }
        }

        public struct StructInventaire
        {
            public int idstock;
            public int numerostock;
            public decimal enmain;
            public decimal reserve;
            public decimal encommande;
            public decimal disponible;
            public decimal disponibleIncluantCommande;
            public decimal reserveCommande;
            public string lotteinture;

            /// <summary>
            /// The availability fields are computed once here, so changing enmain, reserve or
            /// encommande afterwards does not update them.
            /// </summary>
            public StructInventaire(int idStck, int num, string lotTeinture, decimal enMain, decimal res, decimal enComm, Parametre.CalculQuantiteDisponible calculQteDisp)
            {
                idstock = idStck;
                numerostock = num;
                lotteinture = lotTeinture;
                enmain = enMain;
                reserve = res;
                encommande = enComm;
                // reserveCommande has no constructor argument and always starts at 0.
                this.reserveCommande = 0; 
                // Both availability values are rounded to 4 decimals with halves away from zero,
                // and they go negative when reserve exceeds enmain. For example, enMain 10, res
                // 3.5 and enComm 4 give disponibleIncluantCommande 10.5. They give disponible 6.5
                // under exclureEnCommande and 10.5 under any other setting.
                this.disponibleIncluantCommande = Math.Round((enmain - reserve) + encommande, 4, MidpointRounding.AwayFromZero);
                if (calculQteDisp == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                    this.disponible = Math.Round((enmain - reserve), 4, MidpointRounding.AwayFromZero);
                else
                    this.disponible = Math.Round((enmain - reserve) + encommande, 4, MidpointRounding.AwayFromZero);
            }
        }

        public struct StructPriorite
        {
            public decimal enmain;
            public decimal encommande;
            public decimal entransfert;
            public decimal aucune;

            public StructPriorite(decimal enMain, decimal enComm, decimal enTrans, decimal aucune)
            {
                this.enmain = enMain;
                this.encommande = enComm;
                this.entransfert = enTrans;
                this.aucune = aucune;
            }
        }

        public struct StructDisponibleParCommande
        {
            public int IdLigneCommande;
            public decimal Quantite;
            public StructDisponibleParCommande(int idLigneComm, decimal qte)
            {
                IdLigneCommande = idLigneComm;
                Quantite = qte;
            }
        }
        public struct StructDisponibleParTransfert
        {
            public int IdLigneTransfert;
            public decimal Quantite;
            public StructDisponibleParTransfert(int idLigneTransfert, decimal qte)
            {
                IdLigneTransfert = idLigneTransfert;
                Quantite = qte;
            }
        }
        



        public struct SelectionLocalisation
        {
            public int IdLocalisation;
            public int IdSuccursale;
            public decimal Quantite;
            public int IdStock;
            /// <summary>
            /// idstock is optional and is 0 when omitted.
            /// </summary>
            public SelectionLocalisation(int idLoc, decimal qte, int idSucc, int idstock = 0)
            {
                IdLocalisation = idLoc;
                Quantite = qte;
                IdSuccursale = idSucc;
                IdStock = idstock;
            }
        }

        public struct PDF
        {
            public string OriginalFilePath;
            public string FileName;
            /// <summary>
            /// Arrays are reference types, so copies of a PDF share the same byte array, and
            /// editing bytes through one copy shows in all.
            /// </summary>
            public byte[] File;
            public Parametre.StoreFournisseur.Option Option;

            public PDF(string original_file_path, string file_name, byte[] file, Parametre.StoreFournisseur.Option option)
            {
                OriginalFilePath = original_file_path;
                FileName = file_name;
                File = file;
                Option = option;
            }
        }

        /// <summary>
        /// This struct has no constructor, so a default instance holds 0 for cout and prix and null
        /// for fourn.
        /// </summary>
        public struct StructInfoProduit
        {
            public decimal cout;
            public decimal prix;
            public string fourn;
        }

        /// <summary>
        /// Every member is nullable, so default(StructStatut) holds null in each rather than 0 or
        /// false.
        /// </summary>
        public struct StructStatut
        {
            public int? IdCategorie;
            public decimal? QteRetourne;
            public decimal? QteComplete;
            public decimal? QteExpedie;
            public decimal? QtePrepare;
            public decimal? QteCommandeRecu;
            public decimal? QteCommande;
            public decimal? QteTransfertRecu;
            public decimal? QteTransfert;
            public decimal? PrioriteEnInv;
            public decimal? PrioriteEnComm;
            public decimal? PrioriteEnTrans;
            public decimal? AucunePriorite;
            public decimal? QteEnInv;
            public decimal? QteEnComm;
            public bool? ReceptionFinale;
            public bool? TransfertFinale;
            public bool? IgnorerReserve;
            public bool? InsGereParControle;
            public bool? ATransferer;
            public Transaction.Detail.Statut? StatutEnvoieAuCommande;
            public CommandeFournisseur.Detail.Type? TypeCommande;
        }
    }
}
