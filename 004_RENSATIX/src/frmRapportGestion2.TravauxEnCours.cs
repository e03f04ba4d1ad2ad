/*
 * Holds the work-in-progress figures for one project. These are estimated subtotals, estimated
 * costs, posted costs and amounts to bill, each kept as a total plus a materials part and an
 * installation part. The Avancement properties derive progress as posted cost divided by estimated
 * cost. That ratio is clamped to the range -1 to 1 and is 0 when the estimate is 0; the "other"
 * progress uses what remains after materials and installation are taken out of both sides. The
 * project number and name are fixed at construction and are hidden while IdProjet is 0. The nested
 * Depense class describes one expense line: its source ids, a kind that picks a bilingual label,
 * and its amounts.
 */
using System;
using System.Windows;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Repository;
using RENSATIX.CustomCtrl;
using MySqlConnector;
using Dapper;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Classe qui calcul les informations en auto471
        /// </summary>
        public class TravauxEnCours
        {
            /// <summary>
            /// Id de la transaction d'où provient l'information
            /// </summary>
            public int IdTransaction { get; set; }
            /// <summary>
            /// Id du projet
            /// </summary>
            public int IdProjet { get; set; }
            /// <summary>
            /// Id de la facture du projet
            /// </summary>
            public int IdFacture { get; set; }
            /// <summary>
            /// Id ligne commande
            /// </summary>
            public int IdLigneCommande { get; set; }
            /// <summary>
            /// Référence
            /// </summary>
            public int Reference { get; set; }
            /// <summary>
            /// Date transaction
            /// </summary>
            public DateTime DateTransaction { get; set; }
            /// <summary>
            /// Numéro du projet
            /// </summary>
            private string numeroProjet = null;
            /// <summary>
            /// Read-only. While IdProjet is 0 it returns an empty string even if a number was
            /// passed to the constructor, so a row with no project shows no number.
            /// </summary>
            public string NumeroProjet
            {
                get
                {
                    if (IdProjet == 0)
                        return string.Empty;
                    return numeroProjet;
                }
            }
            /// <summary>
            /// Nom du projet
            /// </summary>
            private string nomProjet = null;
            /// <summary>
            /// While IdProjet is 0 it returns a localized placeholder instead of the stored name.
            /// Otherwise it returns the constructor value as given, which may be null.
            /// </summary>
            public string NomProjet
            {
                get
                {
                    if (IdProjet == 0)
                        return Langue.IsAnglais() ? "No projects" : "Aucun projets";
                    return nomProjet;
                }
            }
            /// <summary>
            /// Client
            /// </summary>
            public string Client { get; set; } = null;
            /// <summary>
            /// Sous total estimé au montant
            /// </summary>
            public decimal SousTotal { get; set; }
            /// <summary>
            /// Sous total du matériaux au montant
            /// </summary>
            public decimal SousTotalMat { get; set; }
            /// <summary>
            /// Sous total de l'installation au montant
            /// </summary>
            public decimal SousTotalIns { get; set; }
            /// <summary>
            /// Coût estimé au montant
            /// </summary>
            public decimal CoutTotal { get; set; }
            /// <summary>
            /// Coût du matériaux estimé au montant
            /// </summary>
            public decimal CoutTotalMat { get; set; }
            /// <summary>
            /// Coût de l'installation estimé au montant
            /// </summary>
            public decimal CoutTotalIns { get; set; }
            /// <summary>
            /// Coût comptabilisé
            /// </summary>
            public decimal CoutComptabiliser { get; set; }
            /// <summary>
            /// Coût du matériaux comptabilisé
            /// </summary>
            public decimal CoutComptabiliserMat { get; set; }
            /// <summary>
            /// Coût de l'installation comptabilisé
            /// </summary>
            public decimal CoutComptabiliserIns { get; set; }
            /// <summary>
            /// Prix à facturer
            /// </summary>
            public decimal PrixFacturer { get; set; }
            /// <summary>
            /// Prix du matériaux à facturer
            /// </summary>
            public decimal PrixFacturerMat { get; set; }
            /// <summary>
            /// Prix de l'installation à facturer
            /// </summary>
            public decimal PrixFacturerIns { get; set; }

            /// <summary>
            /// Only the number and name are set here. IdProjet starts at 0, so NumeroProjet and
            /// NomProjet return their placeholders until IdProjet is assigned.
            /// </summary>
            public TravauxEnCours(string numProjet, string nomProjet)
            {
                numeroProjet = numProjet;
                this.nomProjet = nomProjet;
            }

            /// <summary>
            /// Progress is posted cost over estimated cost. For example, 7500 / 10000 gives 0.75,
            /// 12000 / 10000 gives 1.2, which is capped at 1, and -15000 / 10000 gives -1.5, which
            /// is floored at -1. A zero estimate returns 0, which avoids the DivideByZeroException
            /// that decimal division would throw.
            /// </summary>
            public decimal Avancement
            {
                get
                {
                    if (CoutTotal != 0)
                    {
                        var avancement = CoutComptabiliser / CoutTotal;
                        if (avancement < 0)
                        {
                            // A negative ratio happens when the posted cost and the estimate have
                            // opposite signs. Math.Max keeps the result no lower than -1.
                            return Math.Max(avancement, -1);
                        }
                        return Math.Min(avancement, 1);
                    }
                    else
                        return 0;
                }
            }
            /// <summary>
            /// Same clamping rule as Avancement, applied to the materials pair CoutComptabiliserMat
            /// and CoutTotalMat.
            /// </summary>
            public decimal AvancementMateriaux
            {
                get
                {
                    if (CoutTotalMat != 0)
                    {
                        var avancement = CoutComptabiliserMat / CoutTotalMat;
                        if (avancement < 0)
                        {
                            return Math.Max(avancement, -1);
                        }
                        return Math.Min(avancement, 1);
                    }
                    else
                        return 0;
                }
            }
            /// <summary>
            /// Same clamping rule as Avancement, applied to the installation pair
            /// CoutComptabiliserIns and CoutTotalIns.
            /// </summary>
            public decimal AvancementInstallation
            {
                get
                {
                    if (CoutTotalIns != 0)
                    {
                        var avancement = CoutComptabiliserIns / CoutTotalIns;
                        if (avancement < 0)
                        {
                            return Math.Max(avancement, -1);
                        }
                        return Math.Min(avancement, 1);
                    }
                    else
                        return 0;
                }
            }
            /// <summary>
            /// "Other" is the total minus materials minus installation, on both sides. For example,
            /// estimates of 10000, 4000 and 5000 leave 1000, and posted costs of 6000, 2000 and
            /// 3500 leave 500, so the progress is 0.5.
            /// </summary>
            public decimal AvancementAutre
            {
                get
                {
                    var coutComptabiliserAutre = (CoutComptabiliser - CoutComptabiliserMat - CoutComptabiliserIns);
                    var coutTotalAutre = (CoutTotal - CoutTotalMat - CoutTotalIns);
                    if (coutTotalAutre != 0)
                    {
                        var avancement = coutComptabiliserAutre / coutTotalAutre;
                        if (avancement < 0)
                        {
                            return Math.Max(avancement, -1);
                        }
                        return Math.Min(avancement, 1);
                    }
                    else
                        return 0;
                }
            }
            /// <summary>
            /// Classe qui représente une depense faite dans le projet
            /// </summary>
            public class Depense
            {
                /// <summary>
                /// The expense kind. TypeDepenseToString and GetDescriptionProduit switch on it.
                /// </summary>
                public enum Type
                {
                    factureFournisseur,
                    creditFournisseur,
                    ecritureComptable,
                    maindoeuvre,
                    depenseSpecialJALRINEX
                }
                public int IdLigneCommande { get; }
                public int IdFacture { get; }
                public int IdEcriture { get; }
                public Type TypeDepense { get; set; }
                /// <summary>
                /// Returns an English or French label depending on Langue.IsAnglais().
                /// depenseSpecialJALRINEX gets one fixed label in both languages, and a value
                /// outside the enum gives an empty string.
                /// </summary>
                public string TypeDepenseToString
                {
                    get
                    {
                        switch (TypeDepense)
                        {
                            case Type.creditFournisseur:
                                return Langue.IsAnglais() ? "Supplier credit" : "Crédit fournisseur";
                            case Type.ecritureComptable:
                                return Langue.IsAnglais() ? "Accounting entry" : "Écriture comptable";
                            case Type.factureFournisseur:
                                return Langue.IsAnglais() ? "Supplier invoice" : "Facture fournisseur";
                            case Type.maindoeuvre:
                                return Langue.IsAnglais() ? "Labor" : "Main d'oeuvre";
                            case Type.depenseSpecialJALRINEX:
                                return $"Acomba";
                        }
                        return string.Empty;
                    }
                }
                /// <summary>
                /// Information de base
                /// </summary>
                public string Produit { get; set; } = null;
                public string Numero { get; set; } = null;
                /// <summary>
                /// Labor lines are described by their Date, formatted with the current culture's
                /// short date pattern; every other kind returns Produit as stored.
                /// </summary>
                public string GetDescriptionProduit
                {
                    get
                    {
                        if (TypeDepense == Type.maindoeuvre)
                            return (Langue.IsAnglais() ? "Work ending on " : "Travaux se terminant le ") + Date.ToShortDateString();
                        return Produit;
                    }
                }
                public DateTime Date { get; set; }
                public string Description { get; set; } = null;
                public decimal? CoutReelEngager { get; set; } = null;
                public decimal DepenseTotal { get; set; }
                public decimal Transport { get; set; }
                /// <summary>
                /// The three ids have no setter, so they can only be set here; every other member
                /// is filled afterwards through its setter.
                /// </summary>
                public Depense(int idFacture, int idLigneCommande,
                    int idEcriture)
                {
                    IdLigneCommande = idLigneCommande;
                    IdFacture = idFacture;
                    IdEcriture = idEcriture;
                }
            }
        }
    }
}
