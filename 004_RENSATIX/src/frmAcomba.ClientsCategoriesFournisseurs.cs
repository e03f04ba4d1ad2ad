using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using System;
using System.Collections.Generic;
using System.Linq;
using Class_Data = RENSATIX.Data;
using Rensatix = RENSATIX.Entites;

namespace RENSATIX
{
	public partial class frmAcomba
	{
		// Tous les clients du dossier Acomba.
		private List<Customer> GetClientsToutAcomba()
		{
			// Avec ce que importerClients lit : contact (adresses, courriels, téléphones, relations), notes, vendeur, groupe de taxes, modalité, client facturé, exemptions.
			QueryParameters<Customer> qp = new QueryParameters<Customer>();
			qp.AddInclude(x => x.Contact.Addresses);
			qp.AddInclude(x => x.Contact.Emails);
			qp.AddInclude(x => x.Contact.Phones);
			qp.AddInclude(x => x.Contact.TargetRelationships);
			qp.AddInclude(x => x.NoteSet.Notes);
			qp.AddInclude(x => x.SalesRep);
			qp.AddInclude(x => x.TaxGroup);
			qp.AddInclude(x => x.ARPaymentTerm);
			qp.AddInclude(x => x.BillToCustomer);
			qp.AddInclude(x => x.TaxExemptions);
			return Class_Data.acombax.Read<Customer>(qp).ToList();
		}

		// Chaque catégorie de produits Acomba absente de RENSATIX (même code) y est créée, liée à Acomba par son numéro.
		private Boolean ImporterCategorieProduit()
		{
			List<ProductCategory> lstCategories = Class_Data.acombax.Read<ProductCategory>(new QueryParameters<ProductCategory>()).ToList();
			this.progImportation.Maximum = lstCategories.Count;
			this.progImportation.Step = lstCategories.Count / 100;
			this.progImportation.Value = 1;
			int avant = 0;
			foreach (ProductCategory categorie in lstCategories)
			{
				avant++;
				if (!string.IsNullOrWhiteSpace(categorie.Number) && Rensatix.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(categorie.Number) == null)
				{
					Rensatix.Categories cat = new Rensatix.Categories(0, categorie.Number, categorie.Number, categorie.Number, string.Empty, string.Empty, false);
					cat.CategorieAcomba = categorie.Number;
					cat.Insert();
				}
				this.progImportation.Value = avant;
			}
			return true;
		}

		// Fournisseurs Acomba : créés ou mis à jour (même numéro) avec adresse, courriel, taxes, modalité et téléphones.
		private Boolean importerFournisseurs()
		{
			List<Comptabilite.Province> lstProv = Rensatix.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvinces();
			List<Comptabilite.Pays> lstPays = Rensatix.Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
			Comptabilite.Pays paysCanada = Rensatix.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParIsoCode("CA");
			Comptabilite.Province provinceQc = Rensatix.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParNom("Quebec", paysCanada.IdPays);
			int idPayable = new Rensatix.Parametre.Comptabilite().IdPayableDefaut;

			// Avec ce que la boucle lit : contact (adresses, courriels, téléphones), groupe de taxes et modalité.
			QueryParameters<Supplier> qp = new QueryParameters<Supplier>();
			qp.AddInclude(x => x.Contact.Addresses);
			qp.AddInclude(x => x.Contact.Emails);
			qp.AddInclude(x => x.Contact.Phones);
			qp.AddInclude(x => x.TaxGroup);
			qp.AddInclude(x => x.APPaymentTerm);
			List<Supplier> lstSupplier = Class_Data.acombax.Read<Supplier>(qp).ToList();
			this.progImportation.Maximum = lstSupplier.Count;
			this.progImportation.Step = lstSupplier.Count / 100;
			this.progImportation.Value = 1;
			int avant = 0;

			foreach (Supplier s in lstSupplier)
			{
				avant++;
				Comptabilite.Fournisseur fourn = Rensatix.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(s.Number);
				bool nouveau = fourn == null;
				if (nouveau)
				{
					fourn = new Comptabilite.Fournisseur(0, s.Number);
					fourn.TypeFournisseur = Comptabilite.Fournisseur.Type.achat;
					fourn.IdPayable = idPayable;
					fourn.IdPays = paysCanada.IdPays;
					fourn.IdProvince = provinceQc.IdProvince;
				}
				fourn.Nom = s.Contact.Name ?? string.Empty;
				fourn.CleTri = s.SortKey;
				fourn.Actif = s.IsActive;
				fourn.NumeroTPS = s.GST;
				fourn.NumeroTVQ = s.PST;
				fourn.SiteWeb = s.Contact.WebSite;
				fourn.Langue = s.Contact.LanguageId == "EN-CA" ? Rensatix.Parametre.Langue.anglais : Rensatix.Parametre.Langue.francais;
				if (s.Contact.Addresses != null && s.Contact.Addresses.Count > 0)
				{
					Address adr = s.Contact.Addresses[0];
					fourn.Adresse = adr.StreetAddress;
					fourn.CodePostal = adr.ZipCode;
					fourn.Ville = adr.City;
					Comptabilite.Province province = adr.Region == null ? provinceQc : lstProv.Find(p => p.NomAn == adr.Region.Name_0 || p.NomAn == adr.Region.Name_1);
					if (province != null) fourn.IdProvince = province.IdProvince;
					Comptabilite.Pays pays = adr.Country == null ? paysCanada : lstPays.Find(p => p.IsoCode == adr.Country.ISOCode);
					if (pays != null) fourn.IdPays = pays.IdPays;
				}
				if (s.Contact.Emails != null && s.Contact.Emails.Count > 0) fourn.Courriel = s.Contact.Emails[0].Address;

				commande.Connection.Open();
				fourn.IdTaxeGroupe = s.TaxGroup != null ? GetIdGroupTaxParAbreviation(s.TaxGroup.Number) : (int?)null;
				fourn.IdTermePaiement = s.APPaymentTerm != null ? GetIdModaliteParNo(s.APPaymentTerm.Number, Rensatix.ModalitePaiement.Personne.fournisseur) : (int?)null;
				commande.Connection.Close();

				if (nouveau) fourn.Insert();
				else fourn.Update();

				if (nouveau && s.Contact.Phones != null)
				{
					foreach (Phone tel in s.Contact.Phones)
					{
						Rensatix.Parametre.TypeTelephone type = tel.TypeId == "PhoneType.Fax" ? Rensatix.Parametre.TypeTelephone.fax
							: tel.TypeId == "PhoneType.Mobile" ? Rensatix.Parametre.TypeTelephone.cellulaire
							: tel.TypeId == "PhoneType.Pager" ? Rensatix.Parametre.TypeTelephone.pagette : Rensatix.Parametre.TypeTelephone.telephone;
						new Comptabilite.Fournisseur.Telephone(0, fourn.IdFournisseur, tel.Number, tel.Extension, type).Insert();
					}
				}
				this.progImportation.Value = avant;
			}
			return true;
		}
	}
}
