/*
 * Holds one Fournisseur record: identity, address and contact data, tax and licence numbers,
 * payment and purchase defaults, direct-deposit bank details, import pricing, display name and
 * currency. The constructor sets the id and number, both still settable afterwards. Most optional
 * links are nullable ints. Two enums nested here classify the record and its identification
 * number.
 */
using System;
using Interfaces.Entites;
using static Interfaces.Entites.InstallationAssignation;

namespace Interfaces.Comptabilite
{
    public class Fournisseur
    {
        /// <summary>
        /// A public field rather than a property, unlike every other member of the class.
        /// </summary>
        public string CourrielDepotDirect;
        public int IdFournisseur { get; set; }
        public string Numero { get; set; }
        public string Nom { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public int IdPays { get; set; }
        public int IdProvince { get; set; }
        public string CodePostal { get; set; }
        public string CleTri { get; set; }
        public string Courriel { get; set; }
        public string SiteWeb { get; set; }
        /// <summary>
        /// Type here is the nested enum declared below, which hides both System.Type and the Type
        /// brought in by the using static import of InstallationAssignation.
        /// </summary>
        public Type TypeFournisseur { get; set; }
        public Parametre.Langue Langue { get; set; }
        public bool Actif { get; set; }
        public int? IdTaxeGroupe { get; set; }
        public int? IdTermePaiement { get; set; }
        public int IdPayable { get; set; }
        public int? IdModePaiement { get; set; }
        public int? IdCompteAchat { get; set; }
        public int? IdPayeA { get; set; }
        public string NumeroTPS { get; set; }
        public string NumeroTVQ { get; set; }
        public decimal? LimiteAchat { get; set; }
        public bool DesactiverCourrielAutomatique { get; set; }
        public int? IdTypeFournisseurService { get; set; }
        public int? IdModeLivraison { get; set; }
        public int? IdVehicule { get; set; }
        /// <summary>
        /// Nullable, so an unset identification kind reads as null rather than numeroCompagnie, the
        /// enum's 0 member.
        /// </summary>
        public TypeIdentification? TypeIdentificationFournisseur { get; set; }
        public string NumeroIdentification { get; set; }
        public string NumeroRBQ { get; set; }
        public string NumeroCCQ { get; set; }
        public string NumeroNEQ { get; set; }
        public decimal? Escompte { get; set; }
        public string InstitutionDD { get; set; }
        public string SuccursaleDD { get; set; }
        public string CompteDD { get; set; }
        public decimal? EscompteCoutImport { get; set; }
        public decimal? MargePrixImport { get; set; }
        public string NomAffichage { get; set; }
        public string Commentaire { get; set; }
        /// <summary>
        /// Written fully qualified because inside Fournisseur the bare name Type means
        /// Fournisseur.Type.
        /// </summary>
        public Interfaces.Entites.InstallationAssignation.Type TypeHoraire { get; set; }
        public int IdDevise { get; set; }

        public Fournisseur(int idFourn, string num)
        {
            IdFournisseur = idFourn;
            Numero = num;
        }

        public enum Type
        {
            achat, fournisseurService, divers, employe, transporteur
        }

        public enum TypeIdentification
        {
            numeroCompagnie, numeroNAS
        }
    }
}
