/*
 * Reads supplier rows from fournisseur_s through a MySqlCommand supplied by the caller and builds
 * one Comptabilite.Fournisseur per row, mapping every column by ordinal position rather than by
 * name. The first method reads the base columns 0 to 41. The second also reads column 42 and an
 * appended display-name expression. The third narrows the set to delivery and installer suppliers
 * through two left joins. Each method overwrites CommandText, drains the reader, disposes it and
 * clears the command's parameters so the same command can be reused. Because the mapping is
 * positional, any change to the column order of fournisseur_s shifts every assignment below.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns suppliers ordered by nom without reading any column past ordinal 41, so
            /// CouleurHoraire and AffichageHoraire stay at whatever the Fournisseur constructor
            /// leaves them.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurSansNomAffichage(MySqlCommand commande, bool seulementActif)
            {
                // With seulementActif true the format gives "select * from fournisseur_s where
                // actif = 1 order by nom;". With false, the placeholder is empty and every row is
                // returned.
                commande.CommandText = string.Format("select * from fournisseur_s{0} order by nom;",
                                                     seulementActif ? " where actif = 1" : string.Empty);
                // MySqlConnector allows only one open reader per connection, so the command's
                // connection cannot run anything else until this reader is disposed below.
                MySqlDataReader donnee = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> fournisseurs = new List<Comptabilite.Fournisseur>();
                while (donnee.Read())
                {
                    // Ordinal 0 is read as the integer id and ordinal 1 as a string passed to the
                    // constructor. Both, like nom, the address fields, and the country and
                    // province ids, are read without an IsDBNull check, so a NULL in any of them
                    // throws here.
                    Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(donnee.GetInt32(0), donnee.GetString(1));
                    fournisseur.Nom = donnee.GetString(2);
                    fournisseur.Adresse = donnee.GetString(3);
                    fournisseur.Ville = donnee.GetString(4);
                    fournisseur.IdPays = donnee.GetInt32(5);
                    fournisseur.IdProvince = donnee.GetInt32(6);
                    fournisseur.CodePostal = donnee.GetString(7);
                    // Nullable columns are read only when present. Otherwise the property keeps
                    // the default set by Fournisseur, instead of the reader throwing on a NULL.
                    if (!donnee.IsDBNull(8))
                        fournisseur.CleTri = donnee.GetString(8);
                    if (!donnee.IsDBNull(9))
                        fournisseur.Courriel = donnee.GetString(9);
                    if (!donnee.IsDBNull(10))
                        fournisseur.SiteWeb = donnee.GetString(10);
                    // The smallint codes are cast straight to the enums. A stored value with no
                    // matching member still casts, to an unnamed enum value.
                    fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)donnee.GetInt16(11);
                    fournisseur.Langue = (Parametre.Langue)donnee.GetInt16(12);
                    // Convert.ToBoolean on an Int16 yields true for any non-zero value, so 1, and
                    // also -1 or 2, mean active.
                    fournisseur.Actif = Convert.ToBoolean(donnee.GetInt16(13));
                    if (!donnee.IsDBNull(14))
                        fournisseur.IdTaxeGroupe = donnee.GetInt32(14);
                    if (!donnee.IsDBNull(15))
                        fournisseur.IdTermePaiement = donnee.GetInt32(15);
                    // The payable id is read as a 16-bit value with no null check, unlike the
                    // other id columns.
                    fournisseur.IdPayable = donnee.GetInt16(16);
                    if (!donnee.IsDBNull(17))
                        fournisseur.IdModePaiement = donnee.GetInt32(17);
                    if (!donnee.IsDBNull(18))
                        fournisseur.IdCompteAchat = donnee.GetInt32(18);
                    if (!donnee.IsDBNull(19))
                        fournisseur.IdPayeA = donnee.GetInt32(19);
                    if (!donnee.IsDBNull(20))
                        fournisseur.NumeroTPS = donnee.GetString(20);
                    if (!donnee.IsDBNull(21))
                        fournisseur.NumeroTVQ = donnee.GetString(21);
                    if (!donnee.IsDBNull(22))
                        fournisseur.LimiteAchat = donnee.GetDecimal(22);
                    // Read as a smallint flag with no null check, so the column is expected to
                    // always hold 0 or non-zero.
                    fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(donnee.GetInt16(23));
                    if (!donnee.IsDBNull(24))
                        fournisseur.IdTypeFournisseurService = donnee.GetInt32(24);
                    if (!donnee.IsDBNull(25))
                        fournisseur.IdModeLivraison = donnee.GetInt32(25);
                    if (!donnee.IsDBNull(26))
                        fournisseur.IdVehicule = donnee.GetInt32(26);
                    if (!donnee.IsDBNull(27))
                        fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)donnee.GetInt16(27);
                    if (!donnee.IsDBNull(28))
                        fournisseur.NumeroIdentification = donnee.GetString(28);
                    if (!donnee.IsDBNull(29))
                        fournisseur.NumeroRBQ = donnee.GetString(29);
                    if (!donnee.IsDBNull(30))
                        fournisseur.NumeroCCQ = donnee.GetString(30);
                    if (!donnee.IsDBNull(31))
                        fournisseur.NumeroNEQ = donnee.GetString(31);
                    if (!donnee.IsDBNull(32))
                        fournisseur.Escompte = donnee.GetDecimal(32);
                    if (!donnee.IsDBNull(33))
                        fournisseur.InstitutionDD = donnee.GetString(33);
                    if (!donnee.IsDBNull(34))
                        fournisseur.SuccursaleDD = donnee.GetString(34);
                    if (!donnee.IsDBNull(35))
                        fournisseur.CompteDD = donnee.GetString(35);
                    if (!donnee.IsDBNull(36))
                        fournisseur.EscompteCoutImport = donnee.GetDecimal(36);
                    if (!donnee.IsDBNull(37))
                        fournisseur.MargePrixImport = donnee.GetDecimal(37);
                    if (!donnee.IsDBNull(38))
                        fournisseur.NomAffichage = donnee.GetString(38);
                    if (!donnee.IsDBNull(39))
                        fournisseur.Commentaire = donnee.GetString(39);
                    // TypeHoraire and IdDevise are mandatory here. A NULL at ordinal 40 or 41
                    // aborts the whole list.
                    fournisseur.TypeHoraire = (InstallationAssignation.Type)donnee.GetInt16(40);
                    fournisseur.IdDevise = donnee.GetInt32(41);
                    fournisseurs.Add(fournisseur);
                }
                // Disposing the reader frees the connection for the next command. Clearing the
                // parameters leaves the command empty for the next caller, even though this query
                // adds none.
                donnee.Dispose();
                commande.Parameters.Clear();
                return fournisseurs;
            }

            /// <summary>
            /// Same mapping as the method above, plus the two schedule-related fields read from
            /// ordinals 42 and 43.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseur(MySqlCommand commande, bool seulementActif)
            {
                // The extra select expression falls back to nom when nom_affichage is NULL. Since
                // nom is itself read without a null check, this expression is expected never to be
                // NULL, which is why ordinal 43 is read below without IsDBNull.
                commande.CommandText = string.Format("select *,ifnull(nom_affichage,nom) from fournisseur_s{0} order by nom;",
                                                     seulementActif ? " where actif = 1" : string.Empty);
                MySqlDataReader donnee = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> fournisseurs = new List<Comptabilite.Fournisseur>();
                while (donnee.Read())
                {
                    Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(donnee.GetInt32(0), donnee.GetString(1));
                    fournisseur.Nom = donnee.GetString(2);
                    fournisseur.Adresse = donnee.GetString(3);
                    fournisseur.Ville = donnee.GetString(4);
                    fournisseur.IdPays = donnee.GetInt32(5);
                    fournisseur.IdProvince = donnee.GetInt32(6);
                    fournisseur.CodePostal = donnee.GetString(7);
                    if (!donnee.IsDBNull(8))
                        fournisseur.CleTri = donnee.GetString(8);
                    if (!donnee.IsDBNull(9))
                        fournisseur.Courriel = donnee.GetString(9);
                    if (!donnee.IsDBNull(10))
                        fournisseur.SiteWeb = donnee.GetString(10);
                    fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)donnee.GetInt16(11);
                    fournisseur.Langue = (Parametre.Langue)donnee.GetInt16(12);
                    fournisseur.Actif = Convert.ToBoolean(donnee.GetInt16(13));
                    if (!donnee.IsDBNull(14))
                        fournisseur.IdTaxeGroupe = donnee.GetInt32(14);
                    if (!donnee.IsDBNull(15))
                        fournisseur.IdTermePaiement = donnee.GetInt32(15);
                    fournisseur.IdPayable = donnee.GetInt16(16);
                    if (!donnee.IsDBNull(17))
                        fournisseur.IdModePaiement = donnee.GetInt32(17);
                    if (!donnee.IsDBNull(18))
                        fournisseur.IdCompteAchat = donnee.GetInt32(18);
                    if (!donnee.IsDBNull(19))
                        fournisseur.IdPayeA = donnee.GetInt32(19);
                    if (!donnee.IsDBNull(20))
                        fournisseur.NumeroTPS = donnee.GetString(20);
                    if (!donnee.IsDBNull(21))
                        fournisseur.NumeroTVQ = donnee.GetString(21);
                    if (!donnee.IsDBNull(22))
                        fournisseur.LimiteAchat = donnee.GetDecimal(22);
                    fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(donnee.GetInt16(23));
                    if (!donnee.IsDBNull(24))
                        fournisseur.IdTypeFournisseurService = donnee.GetInt32(24);
                    if (!donnee.IsDBNull(25))
                        fournisseur.IdModeLivraison = donnee.GetInt32(25);
                    if (!donnee.IsDBNull(26))
                        fournisseur.IdVehicule = donnee.GetInt32(26);
                    if (!donnee.IsDBNull(27))
                        fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)donnee.GetInt16(27);
                    if (!donnee.IsDBNull(28))
                        fournisseur.NumeroIdentification = donnee.GetString(28);
                    if (!donnee.IsDBNull(29))
                        fournisseur.NumeroRBQ = donnee.GetString(29);
                    if (!donnee.IsDBNull(30))
                        fournisseur.NumeroCCQ = donnee.GetString(30);
                    if (!donnee.IsDBNull(31))
                        fournisseur.NumeroNEQ = donnee.GetString(31);
                    if (!donnee.IsDBNull(32))
                        fournisseur.Escompte = donnee.GetDecimal(32);
                    if (!donnee.IsDBNull(33))
                        fournisseur.InstitutionDD = donnee.GetString(33);
                    if (!donnee.IsDBNull(34))
                        fournisseur.SuccursaleDD = donnee.GetString(34);
                    if (!donnee.IsDBNull(35))
                        fournisseur.CompteDD = donnee.GetString(35);
                    if (!donnee.IsDBNull(36))
                        fournisseur.EscompteCoutImport = donnee.GetDecimal(36);
                    if (!donnee.IsDBNull(37))
                        fournisseur.MargePrixImport = donnee.GetDecimal(37);
                    if (!donnee.IsDBNull(38))
                        fournisseur.NomAffichage = donnee.GetString(38);
                    if (!donnee.IsDBNull(39))
                        fournisseur.Commentaire = donnee.GetString(39);
                    fournisseur.TypeHoraire = (InstallationAssignation.Type)donnee.GetInt16(40);
                    fournisseur.IdDevise = donnee.GetInt32(41);
                    // Ordinal 42 comes from select * and can be NULL. Ordinal 43 is the position
                    // where the appended ifnull expression lands when fournisseur_s has 43 columns
                    // (0 to 42). Adding a column to fournisseur_s would move that expression and
                    // make ordinal 43 point at the new column instead.
                    if (!donnee.IsDBNull(42))
                        fournisseur.CouleurHoraire = donnee.GetString(42);
                    // AffichageHoraire therefore holds the display name when one is set and the
                    // plain nom otherwise. For example, nom "Transport A" with nom_affichage NULL
                    // gives "Transport A".
                    fournisseur.AffichageHoraire = donnee.GetString(43);
                    fournisseurs.Add(fournisseur);
                }
                donnee.Dispose();
                commande.Parameters.Clear();
                return fournisseurs;
            }

            /// <summary>
            /// Returns suppliers that either have a service type flagged for delivery or are typed
            /// as transporteur, restricted by the kinds of users attached to them. No order by is
            /// applied, so the row order is whatever the server returns.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServiceLivreurs(MySqlCommand commande, bool seulementActif)
            {
                // The five parameters are bound before the text is set. The enum values are sent
                // as Int16 to match the smallint columns they are compared with.
                commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = TypesEntite.FournisseurService;
                commande.Parameters.Add("@transporteur", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.transporteur;
                commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = Entites.Usager.TypeEmploye.livreur;
                commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = Entites.Usager.TypeEmploye.installateurexterne;
                commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = Entites.Usager.TypeEmploye.installateurinterne;
                // The Type and est_livraison conditions are part of the typeentite join itself. A
                // supplier whose service type is missing or not a delivery type still yields a
                // row, with t.id NULL. In that case the if() requires type_fournisseur =
                // @transporteur; otherwise 1=1 keeps the row.
                commande.CommandText = "select f.*,ifnull(f.nom_affichage,f.nom) from fournisseur_s as f left join typeentite as t on f.idtype_fournisseur_service = t.Id and t.Type = @typeFS and t.est_livraison = 1 left join usager as u on u.idfournisseurservice = f.idfournisseur where if(t.id is null,f.type_fournisseur = @transporteur,1=1) " +
                    "and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) ";
                // Appended after the joins' where clause with a leading "and". The supplier must
                // be active, and a joined user must also be active unless there is none. A
                // supplier whose only qualifying users are all inactive is therefore dropped.
                if (seulementActif)
                    commande.CommandText += " and f.actif = 1 and (u.id is null or u.actif = 1)";
                MySqlDataReader donnee = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> fournisseurs = new List<Comptabilite.Fournisseur>();
                while (donnee.Read())
                {
                    // The column layout is f.* followed by the ifnull expression, so ordinals 0 to
                    // 43 line up exactly with GetLstFournisseur. The joined tables add no columns
                    // because only f.* is selected.
                    Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(donnee.GetInt32(0), donnee.GetString(1));
                    fournisseur.Nom = donnee.GetString(2);
                    fournisseur.Adresse = donnee.GetString(3);
                    fournisseur.Ville = donnee.GetString(4);
                    fournisseur.IdPays = donnee.GetInt32(5);
                    fournisseur.IdProvince = donnee.GetInt32(6);
                    fournisseur.CodePostal = donnee.GetString(7);
                    if (!donnee.IsDBNull(8))
                        fournisseur.CleTri = donnee.GetString(8);
                    if (!donnee.IsDBNull(9))
                        fournisseur.Courriel = donnee.GetString(9);
                    if (!donnee.IsDBNull(10))
                        fournisseur.SiteWeb = donnee.GetString(10);
                    fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)donnee.GetInt16(11);
                    fournisseur.Langue = (Parametre.Langue)donnee.GetInt16(12);
                    fournisseur.Actif = Convert.ToBoolean(donnee.GetInt16(13));
                    if (!donnee.IsDBNull(14))
                        fournisseur.IdTaxeGroupe = donnee.GetInt32(14);
                    if (!donnee.IsDBNull(15))
                        fournisseur.IdTermePaiement = donnee.GetInt32(15);
                    // Same non-null 16-bit read of the payable id as in the other two methods.
                    fournisseur.IdPayable = donnee.GetInt16(16);
                    if (!donnee.IsDBNull(17))
                        fournisseur.IdModePaiement = donnee.GetInt32(17);
                    if (!donnee.IsDBNull(18))
                        fournisseur.IdCompteAchat = donnee.GetInt32(18);
                    if (!donnee.IsDBNull(19))
                        fournisseur.IdPayeA = donnee.GetInt32(19);
                    if (!donnee.IsDBNull(20))
                        fournisseur.NumeroTPS = donnee.GetString(20);
                    if (!donnee.IsDBNull(21))
                        fournisseur.NumeroTVQ = donnee.GetString(21);
                    if (!donnee.IsDBNull(22))
                        fournisseur.LimiteAchat = donnee.GetDecimal(22);
                    fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(donnee.GetInt16(23));
                    if (!donnee.IsDBNull(24))
                        fournisseur.IdTypeFournisseurService = donnee.GetInt32(24);
                    if (!donnee.IsDBNull(25))
                        fournisseur.IdModeLivraison = donnee.GetInt32(25);
                    if (!donnee.IsDBNull(26))
                        fournisseur.IdVehicule = donnee.GetInt32(26);
                    if (!donnee.IsDBNull(27))
                        fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)donnee.GetInt16(27);
                    if (!donnee.IsDBNull(28))
                        fournisseur.NumeroIdentification = donnee.GetString(28);
                    if (!donnee.IsDBNull(29))
                        fournisseur.NumeroRBQ = donnee.GetString(29);
                    if (!donnee.IsDBNull(30))
                        fournisseur.NumeroCCQ = donnee.GetString(30);
                    if (!donnee.IsDBNull(31))
                        fournisseur.NumeroNEQ = donnee.GetString(31);
                    if (!donnee.IsDBNull(32))
                        fournisseur.Escompte = donnee.GetDecimal(32);
                    if (!donnee.IsDBNull(33))
                        fournisseur.InstitutionDD = donnee.GetString(33);
                    if (!donnee.IsDBNull(34))
                        fournisseur.SuccursaleDD = donnee.GetString(34);
                    if (!donnee.IsDBNull(35))
                        fournisseur.CompteDD = donnee.GetString(35);
                    if (!donnee.IsDBNull(36))
                        fournisseur.EscompteCoutImport = donnee.GetDecimal(36);
                    if (!donnee.IsDBNull(37))
                        fournisseur.MargePrixImport = donnee.GetDecimal(37);
                    if (!donnee.IsDBNull(38))
                        fournisseur.NomAffichage = donnee.GetString(38);
                    if (!donnee.IsDBNull(39))
                        fournisseur.Commentaire = donnee.GetString(39);
                    fournisseur.TypeHoraire = (InstallationAssignation.Type)donnee.GetInt16(40);
                    fournisseur.IdDevise = donnee.GetInt32(41);
                    // As in GetLstFournisseur, ordinal 42 is the nullable column from f.* and
                    // ordinal 43 is the appended display-name expression. This relies on
                    // fournisseur_s having 43 columns.
                    if (!donnee.IsDBNull(42))
                        fournisseur.CouleurHoraire = donnee.GetString(42);
                    fournisseur.AffichageHoraire = donnee.GetString(43);
                    fournisseurs.Add(fournisseur);
                }
                // Clearing the parameters here matters: the five named parameters added above
                // would otherwise remain on the command, and a later call adding the same names
                // again would find them already present.
                donnee.Dispose();
                commande.Parameters.Clear();
                return fournisseurs;
            }
        }
    }
}
