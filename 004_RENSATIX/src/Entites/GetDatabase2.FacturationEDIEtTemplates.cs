/*
 * Reads EDI invoicing data, per-banner transmission settings, archive search results, a product
 * catalogue and print templates from MySQL into entity objects. Every method takes a command
 * supplied by the caller, adds its parameters, sets CommandText, executes a reader, maps each row
 * by column position, disposes the reader and returns the result. All methods except
 * GetLstFacturesARetransmettre clear the command's parameters before returning, so the next call
 * on the same command starts with no parameters. Because columns are read by ordinal, the select
 * lists, and the table column order wherever select * is used, must match the mapping code.
 */
namespace RENSATIX.Entites {
	using MySqlConnector;
	using System;
	using System.Collections.Generic;

	public partial class GetDatabase2 {
		public partial class FacturationEDI {
			/// <summary>
			/// Lists the invoices recorded in archive idArch, ordered oldest first, keeping only
			/// clients whose banner has a parameter row with activer = 1; an idBanniere of zero or
			/// less applies no banner filter.
			/// </summary>
			public List<Entites.FacturationEDI> GetLstFacturesARetransmettre(MySqlCommand commande, int idArch, int idBanniere) {
				if (idBanniere > 0) {
					commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = idBanniere;
				}
				commande.Parameters.Add("@idArch", MySqlDbType.Int32).Value = idArch;
				// The ifnull defaults turn nullable columns into '' or ' ', so the GetString calls
				// below do not meet DBNull. Column 6 is the client name: for type_client 1 it is
				// nom alone, otherwise prenom, a space and nom, with a null prenom read as empty.
				commande.CommandText = "select f.idtransactions_facture, f.idtransaction, c.idbanniere, f.numero, f.date, c.numero, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), b.descriptionfr, ifnull(c.numero_marchand, ''), c.type_facturation, f.taxe1, f.taxe2, tx.idprovince, ifnull(t.commande_client, ' '), c.adresse, c.ville, c.code_postal, ifnull(t.expedie_a1, ' '), ifnull(t.expedie_a2, ' '), ifnull(t.numero_autorisation_selnotras, '') from facturation_edi_archive_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
				if (idBanniere > 0) {
					// This text is appended straight after the client_s join, so it becomes part
					// of that join's ON condition; it must stay between that join and the next
					// one, or the SQL no longer parses.
					commande.CommandText += "and c.idbanniere = @idBan ";
				}
				commande.CommandText += "join parametre_banniere as param on param.idbanniere = c.idbanniere and param.activer = 1 join typeentite as b on b.id = c.idbanniere join taxe_s_groupe as tx on tx.idtaxe_groupe = t.idtaxe_groupe where dtl.idarchive = @idArch order by f.date;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Entites.FacturationEDI> lstFactures = new List<Entites.FacturationEDI>();
				while (reader.Read()) {
					Entites.FacturationEDI facturationEdi = new Entites.FacturationEDI();
					facturationEdi.IdFacture = reader.GetInt32(0);
					facturationEdi.IdTransaction = reader.GetInt32(1);
					facturationEdi.IdBanniere = reader.GetInt32(2);
					facturationEdi.Facture = reader.GetString(3);
					facturationEdi.Date = reader.GetDateTime(4);
					facturationEdi.NumeroClient = reader.GetString(5);
					facturationEdi.Client = reader.GetString(6);
					facturationEdi.Banniere = reader.GetString(7);
					facturationEdi.NumeroMarchandEDI = reader.GetString(8);
					// The short value is cast directly to the enum, so every type_facturation
					// value stored must have a matching member.
					facturationEdi.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)reader.GetInt16(9);
					facturationEdi.Taxe1 = reader.GetDecimal(10);
					facturationEdi.Taxe2 = reader.GetDecimal(11);
					facturationEdi.IdProvince = reader.GetInt32(12);
					facturationEdi.CommandeClient = reader.GetString(13);
					facturationEdi.AdresseClient = reader.GetString(14);
					facturationEdi.VilleClient = reader.GetString(15);
					facturationEdi.CodePostalClient = reader.GetString(16);
					facturationEdi.ExpedieA1 = reader.GetString(17);
					facturationEdi.ExpedieA2 = reader.GetString(18);
					facturationEdi.Autorisation = reader.GetString(19);
					lstFactures.Add(facturationEdi);
				}
				reader.Dispose();
				return lstFactures;
			}

			/// <summary>
			/// Returns at most the ten oldest invoices of one banner, whatever archive they belong
			/// to. It needs a parameter row for the banner but ignores its activer flag. It selects
			/// 19 columns, so Autorisation is left unset on these objects.
			/// </summary>
			public List<Entites.FacturationEDI> GetLstFacturesPourTestTransmission(MySqlCommand commande, int idBanniere) {
				commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value = idBanniere;
				// The ascending order by f.date combined with limit 10 picks the earliest ten
				// invoices; a banner with fewer invoices simply returns fewer.
				commande.CommandText = "select f.idtransactions_facture, f.idtransaction, c.idbanniere, f.numero, f.date, c.numero, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), b.descriptionfr, ifnull(c.numero_marchand, ''), c.type_facturation, f.taxe1, f.taxe2, tx.idprovince, ifnull(t.commande_client, ' '), c.adresse, c.ville, c.code_postal, ifnull(t.expedie_a1, ' '), ifnull(t.expedie_a2, ' ') from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient and c.idbanniere = @idBanniere join parametre_banniere as param on param.idbanniere = c.idbanniere join typeentite as b on b.id = c.idbanniere join taxe_s_groupe as tx on tx.idtaxe_groupe = t.idtaxe_groupe order by f.date limit 10;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Entites.FacturationEDI> lstFactures = new List<Entites.FacturationEDI>();
				while (reader.Read()) {
					Entites.FacturationEDI facturationEdi = new Entites.FacturationEDI();
					facturationEdi.IdFacture = reader.GetInt32(0);
					facturationEdi.IdTransaction = reader.GetInt32(1);
					facturationEdi.IdBanniere = reader.GetInt32(2);
					facturationEdi.Facture = reader.GetString(3);
					facturationEdi.Date = reader.GetDateTime(4);
					facturationEdi.NumeroClient = reader.GetString(5);
					facturationEdi.Client = reader.GetString(6);
					facturationEdi.Banniere = reader.GetString(7);
					facturationEdi.NumeroMarchandEDI = reader.GetString(8);
					facturationEdi.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)reader.GetInt16(9);
					facturationEdi.Taxe1 = reader.GetDecimal(10);
					facturationEdi.Taxe2 = reader.GetDecimal(11);
					facturationEdi.IdProvince = reader.GetInt32(12);
					facturationEdi.CommandeClient = reader.GetString(13);
					facturationEdi.AdresseClient = reader.GetString(14);
					facturationEdi.VilleClient = reader.GetString(15);
					facturationEdi.CodePostalClient = reader.GetString(16);
					facturationEdi.ExpedieA1 = reader.GetString(17);
					facturationEdi.ExpedieA2 = reader.GetString(18);
					lstFactures.Add(facturationEdi);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstFactures;
			}

			/// <summary>
			/// Returns null when the banner has no parameter row; otherwise only the first row read
			/// is used.
			/// </summary>
			public Parametre.Banniere GetParametreBanniere(MySqlCommand commande, int idBanniere) {
				commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idBanniere;
				// With select *, ordinals 0 to 11 below follow the column order of
				// parameter_banniere, so adding or reordering table columns shifts every field.
				commande.CommandText = "select * from parametre_banniere where idbanniere = @id;";
				MySqlDataReader reader = commande.ExecuteReader();
				Parametre.Banniere banniere = null;
				if (reader.Read()) {
					banniere = new Parametre.Banniere(reader.GetInt32(0));
					banniere.FormatUtiliser = (Parametre.Banniere.Format)reader.GetInt16(1);
					banniere.FormatPersonnaliserUtiliser = (Parametre.Banniere.FormatPersonnaliser)reader.GetInt16(2);
					banniere.SenderID = reader.GetString(3);
					banniere.ReceiverID = reader.GetString(4);
					banniere.URL = reader.GetString(5);
					banniere.Repertoire = reader.GetString(6);
					banniere.Port = reader.GetInt32(7);
					banniere.Username = reader.GetString(8);
					banniere.Password = reader.GetString(9);
					// Convert.ToBoolean on a short gives true for any nonzero value, so a stored 2
					// also counts as enabled.
					banniere.InclureFactureDirecte = Convert.ToBoolean(reader.GetInt16(10));
					banniere.Activer = Convert.ToBoolean(reader.GetInt16(11));
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return banniere;
			}

			/// <summary>
			/// Reads every parameter row, active or not, with the same column mapping as
			/// GetParametreBanniere.
			/// </summary>
			public List<Parametre.Banniere> GetLstParametreBanniere(MySqlCommand commande) {
				commande.CommandText = "select * from parametre_banniere;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Parametre.Banniere> lstBannieres = new List<Parametre.Banniere>();
				while (reader.Read()) {
					Parametre.Banniere item = new Parametre.Banniere(reader.GetInt32(0));
					item.FormatUtiliser = (Parametre.Banniere.Format)reader.GetInt16(1);
					item.FormatPersonnaliserUtiliser = (Parametre.Banniere.FormatPersonnaliser)reader.GetInt16(2);
					item.SenderID = reader.GetString(3);
					item.ReceiverID = reader.GetString(4);
					item.URL = reader.GetString(5);
					item.Repertoire = reader.GetString(6);
					item.Port = reader.GetInt32(7);
					item.Username = reader.GetString(8);
					item.Password = reader.GetString(9);
					item.InclureFactureDirecte = Convert.ToBoolean(reader.GetInt16(10));
					item.Activer = Convert.ToBoolean(reader.GetInt16(11));
					lstBannieres.Add(item);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstBannieres;
			}

			/// <summary>
			/// Same mapping as GetLstParametreBanniere, restricted to rows whose activer equals 1.
			/// </summary>
			public List<Parametre.Banniere> GetLstParametreBanniereActiver(MySqlCommand commande) {
				commande.CommandText = "select * from parametre_banniere where activer = 1;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Parametre.Banniere> lstBannieres = new List<Parametre.Banniere>();
				while (reader.Read()) {
					Parametre.Banniere item = new Parametre.Banniere(reader.GetInt32(0));
					item.FormatUtiliser = (Parametre.Banniere.Format)reader.GetInt16(1);
					item.FormatPersonnaliserUtiliser = (Parametre.Banniere.FormatPersonnaliser)reader.GetInt16(2);
					item.SenderID = reader.GetString(3);
					item.ReceiverID = reader.GetString(4);
					item.URL = reader.GetString(5);
					item.Repertoire = reader.GetString(6);
					item.Port = reader.GetInt32(7);
					item.Username = reader.GetString(8);
					item.Password = reader.GetString(9);
					item.InclureFactureDirecte = Convert.ToBoolean(reader.GetInt16(10));
					item.Activer = Convert.ToBoolean(reader.GetInt16(11));
					lstBannieres.Add(item);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstBannieres;
			}

			/// <summary>
			/// Builds a search over EDI archives in which every argument is an optional filter.
			/// Zero or less for num_archive and idBanniere, -1 for etat, and blank strings all mean
			/// no filter. Filters on archive columns go in WHERE, while filters on the computed
			/// Factures and User columns go in HAVING.
			/// </summary>
			public List<Entites.FacturationEDI.Archive> GetLstArchivesPourRecherche(MySqlCommand commande, int num_archive, string date, int idBanniere, string fichier, int etat, string factures, string usager) {
				int annee = 0;
				int mois = 0;
				int jour = 0;
				// date is read as yyyymmdd, yyyymm or yyyy. For example, "20240315" gives 2024, 3
				// and 15, and "202403" gives year 2024 and month 3. Lengths 5, 7 or over 8 match
				// no branch, so no date filter is applied.
				if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4) {
					try {
						if (date.Length == 8) {
							annee = Convert.ToInt32(date.Substring(0, 4));
							mois = Convert.ToInt32(date.Substring(4, 2));
							jour = Convert.ToInt32(date.Substring(6, 2));
						} else if (date.Length == 6) {
							annee = Convert.ToInt32(date.Substring(0, 4));
							mois = Convert.ToInt32(date.Substring(4, 2));
						} else if (date.Length == 4) {
							annee = Convert.ToInt32(date);
						}
					} catch (FormatException) {
					}
					if (annee > 0) {
						commande.Parameters.Add("@year", MySqlDbType.Int32).Value = annee;
					}
					// Only positive parts are bound, so a month or day written as 00 adds no
					// condition for that part.
					if (mois > 0) {
						commande.Parameters.Add("@month", MySqlDbType.Int32).Value = mois;
					}
					if (jour > 0) {
						commande.Parameters.Add("@day", MySqlDbType.Int32).Value = jour;
					}
				}
				if (num_archive > 0) {
					commande.Parameters.Add("@numArch", MySqlDbType.Int32).Value = num_archive;
				}
				if (idBanniere > 0) {
					commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = idBanniere;
				}
				if (!string.IsNullOrWhiteSpace(fichier)) {
					// Wrapping the text in % makes the later LIKE a substring match anywhere in
					// the file name.
					commande.Parameters.Add("@fichier", MySqlDbType.String).Value = "%" + fichier + "%";
				}
				// etat is compared with > -1 rather than > 0 because 0 is a valid state to search
				// for.
				if (etat > -1) {
					commande.Parameters.Add("@etat", MySqlDbType.Int16).Value = etat;
				}
				if (!string.IsNullOrWhiteSpace(usager)) {
					commande.Parameters.Add("@user", MySqlDbType.String).Value = "%" + usager + "%";
				}
				// where 1 = 1 lets each optional filter start with "and" whatever filters come
				// before it. The Factures subquery joins the archive's invoice numbers with ", "
				// and is null when the archive has no detail rows.
				commande.CommandText = "select ar.*, ty.descriptionfr, u.nomusager User, (select group_concat(f.numero separator ', ') from facturation_edi_archive_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idarchive = ar.idfacturation_edi_archive) Factures from facturation_edi_archive as ar join typeentite as ty on ty.id = ar.idbanniere join usager as u on u.id = ar.idusager where 1 = 1 ";
				if (num_archive > 0) {
					commande.CommandText += "and ar.idfacturation_edi_archive = @numArch ";
				}
				if (annee > 0) {
					commande.CommandText += "and year(ar.date) = @year ";
				}
				if (mois > 0) {
					commande.CommandText += "and month(ar.date) = @month ";
				}
				if (jour > 0) {
					commande.CommandText += "and day(ar.date) = @day ";
				}
				if (idBanniere > 0) {
					commande.CommandText += "and ar.idbanniere = @idBan ";
				}
				if (!string.IsNullOrWhiteSpace(fichier)) {
					commande.CommandText += "and ar.nom_fichier like @fichier ";
				}
				if (etat > -1) {
					commande.CommandText += "and ar.etat = @etat ";
				}
				// MySQL lets HAVING refer to the select aliases Factures and User, which WHERE
				// cannot; this clause is added only when one of those two filters is used.
				if (!string.IsNullOrWhiteSpace(factures) || !string.IsNullOrWhiteSpace(usager)) {
					commande.CommandText += "having 1 = 1 ";
				}
				if (!string.IsNullOrWhiteSpace(factures)) {
					string[] separator = new string[1] { " " };
					// Each space-separated word becomes its own condition, and a row must match
					// all of them. For example, "1001 1002" binds @fact0 as %1001% and @fact1 as
					// %1002%, and both must occur in Factures.
					string[] motsFactures = factures.Split(separator, StringSplitOptions.RemoveEmptyEntries);
					string[] mots = motsFactures;
					int index = 0;
					foreach (string mot in mots) {
						// The running index gives each word a distinct parameter name, so repeated
						// words do not collide.
						commande.Parameters.Add("@fact" + index, MySqlDbType.String).Value = "%" + mot + "%";
						commande.CommandText = commande.CommandText + "and Factures like @fact" + index + " ";
						index++;
					}
				}
				if (!string.IsNullOrWhiteSpace(usager)) {
					commande.CommandText += "and User like @user ";
				}
				// ORDER BY is appended last because it must follow any HAVING conditions; results
				// are newest first.
				commande.CommandText += "order by ar.date desc;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Entites.FacturationEDI.Archive> lstArchives = new List<Entites.FacturationEDI.Archive>();
				while (reader.Read()) {
					Entites.FacturationEDI.Archive item = new Entites.FacturationEDI.Archive();
					// Ordinals 0 to 6 come from ar.*, so the archive table is read as exactly
					// seven columns in this order, followed by the banner description at 7, User
					// at 8 and Factures at 9.
					item.IdArchive = reader.GetInt32(0);
					item.Date = reader.GetDateTime(1);
					item.IdBanniere = reader.GetInt32(2);
					item.IdUsager = reader.GetInt32(3);
					item.NomFichier = reader.GetString(4);
					item.EtatDuTransfert = (Entites.FacturationEDI.Archive.Etat)reader.GetInt16(5);
					// The error message and the invoice list can be null; those properties are
					// then left at their default.
					if (!reader.IsDBNull(6)) {
						item.MsgErreur = reader.GetString(6);
					}
					item.Banniere = reader.GetString(7);
					item.Usager = reader.GetString(8);
					// Factures is null when the archive has no detail rows, and item.Factures then
					// keeps its default.
					if (!reader.IsDBNull(9)) {
						item.Factures = reader.GetString(9);
					}
					lstArchives.Add(item);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstArchives;
			}

			/// <summary>
			/// Lists products sorted by number, with French and English descriptions for both the
			/// product and its category. It keeps a product when its category's mode_reservation
			/// differs from the bound value 3, or when that category's aucune_incidence equals 5.
			/// </summary>
			public List<Entites.FacturationEDI.Produit> GetCatalogueProduitPourSelnoTra(MySqlCommand commande) {
				commande.Parameters.Add("@mode", MySqlDbType.Int16).Value = 3;
				commande.CommandText = "select p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan from produit as p join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> @mode or c.aucune_incidence = 5) order by p.numero;";
				MySqlDataReader reader = commande.ExecuteReader();
				List<Entites.FacturationEDI.Produit> lstProduits = new List<Entites.FacturationEDI.Produit>();
				while (reader.Read()) {
					Entites.FacturationEDI.Produit item = new Entites.FacturationEDI.Produit();
					item.CodeProduit = reader.GetString(0);
					item.DescriptionProduitFr = reader.GetString(1);
					item.DescriptionProduitAn = reader.GetString(2);
					item.CategorieFr = reader.GetString(3);
					item.CategorieAn = reader.GetString(4);
					lstProduits.Add(item);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstProduits;
			}
		}

		public class Template {
			public Template() { }

			/// <summary>
			/// Loads one template by id, or returns null when none exists. Column 6 holds the
			/// template content, read as a byte array and passed through
			/// Methodes.DeCompressByteArray before being handed to the constructor.
			/// </summary>
			public Comptabilite.Template GetTemplate(MySqlCommand commande, int idTemplate) {
				commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTemplate;
				commande.CommandText = "select * from template_impression_devexpress where idtemplate = @id;";
				MySqlDataReader reader = commande.ExecuteReader();
				Comptabilite.Template template = null;
				if (reader.Read()) {
					// The content column is cast straight to byte[], so a row whose content is
					// null cannot be read here.
					template = new Comptabilite.Template(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), (Comptabilite.Template.Type)reader.GetInt16(3), (Comptabilite.Template.AffichageParDefault)reader.GetInt16(4), (Parametre.Langue)reader.GetInt16(5), Methodes.DeCompressByteArray((byte[])reader.GetValue(6)), null);
					// idusager is nullable, so IdUsager is set only when a value is stored.
					if (!reader.IsDBNull(7)) {
						template.IdUsager = new int?(reader.GetInt32(7));
					}
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return template;
			}

			/// <summary>
			/// Finds a template by name and type and returns the first row found, or null. For the
			/// supplier payment notice, client statement and client price agreement types, the
			/// match is also restricted to idusager; other types match across all users.
			/// </summary>
			public Comptabilite.Template GetTemplateParNomEtType(MySqlCommand commande, string nom, Comptabilite.Template.Type type, int idusager) {
				commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
				commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
				// The same three-type test appears twice and must stay the same in both places, so
				// that @idusager is bound exactly when the SQL refers to it.
				if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient) {
					commande.Parameters.Add("@idusager", MySqlDbType.Int16).Value = idusager;
				}
				commande.CommandText = "select * from template_impression_devexpress where nom = @nom and type = @type ";
				if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient) {
					// The leading space keeps this condition apart from the trailing text of the
					// base query.
					commande.CommandText += " and idusager = @idusager";
				}
				MySqlDataReader reader = commande.ExecuteReader();
				Comptabilite.Template template = null;
				if (reader.Read()) {
					template = new Comptabilite.Template(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), (Comptabilite.Template.Type)reader.GetInt16(3), (Comptabilite.Template.AffichageParDefault)reader.GetInt16(4), (Parametre.Langue)reader.GetInt16(5), Methodes.DeCompressByteArray((byte[])reader.GetValue(6)), null);
					if (!reader.IsDBNull(7)) {
						template.IdUsager = new int?(reader.GetInt32(7));
					}
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return template;
			}

			/// <summary>
			/// Lists the templates of one type, using the same per-user rule for the three
			/// user-specific types as GetTemplateParNomEtType. The content column is not selected,
			/// so these objects carry no template content; only GetTemplate and
			/// GetTemplateParNomEtType read it.
			/// </summary>
			public List<Comptabilite.Template> GetLstTemplatesParType(MySqlCommand commande, Comptabilite.Template.Type type, int idusager) {
				commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
				if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient) {
					commande.Parameters.Add("@idusager", MySqlDbType.Int16).Value = idusager;
				}
				commande.CommandText = "select idtemplate, nom, path, type, affichage, langue, idusager from template_impression_devexpress where type = @type ";
				if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient) {
					commande.CommandText += " and idusager = @idusager";
				}
				MySqlDataReader reader = commande.ExecuteReader();
				List<Comptabilite.Template> lstTemplates = new List<Comptabilite.Template>();
				while (reader.Read()) {
					// Because content is not in the select list, idusager is at ordinal 6 here,
					// not 7 as in the select * queries above.
					Comptabilite.Template template = new Comptabilite.Template(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), (Comptabilite.Template.Type)reader.GetInt16(3), (Comptabilite.Template.AffichageParDefault)reader.GetInt16(4), (Parametre.Langue)reader.GetInt16(5), null);
					if (!reader.IsDBNull(6)) {
						template.IdUsager = new int?(reader.GetInt32(6));
					}
					lstTemplates.Add(template);
				}
				reader.Dispose();
				commande.Parameters.Clear();
				return lstTemplates;
			}
		}

		public partial class Succursale {
			public Succursale() { }
		}
	}
}
