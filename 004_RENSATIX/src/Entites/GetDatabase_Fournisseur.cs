/*
 * Reads suppliers from the fournisseur_s table through MySqlConnector and turns each row into a
 * Comptabilite.Fournisseur. Each method opens its own Connexion and builds SQL text on that
 * connection's command with bound parameters. It reads the result rows by column ordinal, then
 * closes the connection and clears the parameters before returning the list. The first method
 * builds a display query for one date: it adds busy, unavailable and booking-type columns and
 * optional word filters. The other two read every column of matching suppliers; one is capped at a
 * single row and one adds a computed display name.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Fournisseur
        {
            /// <summary>
            /// Permet de obtenir tous les fournisseurs de service et les employé pour l'affichage dans la grille des tâches
            /// </summary>            
            public List<Comptabilite.Fournisseur> GetLstFournisseurServiceEmployeEtTransporteurPourAffichage(System.DateTime date, string code, string fournisseur, string typeIns, string comment, bool affSeulementLivreur, bool affSeulementTransporteur, bool affSeulementInstalleur, bool seulementFS, string database = null, string address = null)
            {
                // Filters stack in three layers. First comes a WHERE chosen by the affSeulement
                // flags, with seulementFS applied only in the last branch. Then comes an optional
                // numero prefix match, and last come HAVING clauses on the computed aliases for
                // the free-text filters.
                using (Connexion bd = new Connexion(database, address))
                {
                    MySqlCommand commande = bd.MySqlCommande;
                    // These numeric codes are compared against f.type_fournisseur and
                    // u.type_employe in the query below. @typeFS and @typeService carry the same
                    // value, and so do @typeEmp and @livreur, but they are matched against
                    // different columns.
                    commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = 1;
                    commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = 3;
                    commande.Parameters.Add("@typeTransporteur", MySqlDbType.Int16).Value = 4;
                    commande.Parameters.Add("@typeService", MySqlDbType.Int16).Value = 1;
                    commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                    commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                    commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                    // The time part is dropped here, and the SQL also wraps both sides in date(),
                    // so any time of day on the given date selects the same rows.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // Appending "%" makes this a prefix match. For example, code "12" matches
                    // numero "12" and "1234" but not "312". The parameter exists only when code is
                    // given, which is the same test that adds the matching clause later.
                    if (!string.IsNullOrWhiteSpace(code)) commande.Parameters.Add("@code", MySqlDbType.String).Value = code + "%";
                    commande.CommandText = "select f.idfournisseur, f.numero, ifnull(f.nom_affichage, f.nom) NomAff, ";
                    // Transporter rows get fixed labels instead of the typeentite descriptions.
                    // Their typeentite join may find no row, and TypeFr/TypeAn would otherwise
                    // come back null.
                    commande.CommandText += "f.type_fournisseur, if (f.type_fournisseur = @typeTransporteur, 'TRANSPORTEUR', ty.descriptionfr) TypeFr, if (f.type_fournisseur = @typeTransporteur, 'CARRIER', ty.descriptionan) TypeAn, f.commentaire Commentaire, ";
                    // Occupe is the number of installation occurrences on @date that are linked to
                    // this supplier through installationoccurence_fs. Any count above zero later
                    // becomes true.
                    commande.CommandText += "(select count(ins.id) from installationoccurence_fs as occFs join installationoccurence as ins on ins.id = occFs.idoccurence and date(ins.Date) = date(@date) where occFs.idfournisseur = f.idfournisseur) Occupe, ";
                    // NonDisponible counts disponibilite periods that contain @date, inclusive at
                    // both ends. For example, a period from the 3rd to the 5th is counted when
                    // @date is the 5th.
                    commande.CommandText += "(select count(dis.Id) from disponibilite as dis where dis.IdFournisseurService = f.idfournisseur and date(@date) between date(dis.datedebut) and date(dis.datefin)) NonDisponible, ";
                    // TypeOccupation joins the assignation type of each occurrence that day with
                    // '|', for example "2|2|5" for three bookings. ifnull turns "no booking" into
                    // an empty string, so the reader can call GetString without a null check.
                    commande.CommandText += "ifnull((select group_concat(ins.type separator '|') from installationoccurence_fs as occFs join installationoccurence as occ on occ.id = occFs.idoccurence and date(occ.Date) = date(@date) join installationassignation as ins on ins.id = occ.idassignation where occFs.idfournisseur = f.idfournisseur), '') TypeOccupation,u.type_employe ";

                    commande.CommandText += "from fournisseur_s as f ";
                    // A left join keeps suppliers with no linked usager; their u columns are null,
                    // which several filters below test with "u.id is null".
                    commande.CommandText += "left join usager as u on u.idfournisseurservice = f.idfournisseur ";
                    if (affSeulementInstalleur)
                    {
                        // Installer mode keeps active rows that are either of @typeService or
                        // linked to a usager of either installer code. It also rejects typeentite
                        // rows flagged as delivery, while a missing typeentite still passes.
                        commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service ";
                        commande.CommandText += "where f.actif = 1 and (f.type_fournisseur = @typeService or u.type_employe = @installateurext or u.type_employe = @installateurint) ";
                        commande.CommandText += "and (ty.est_livraison = 0 or ty.est_livraison is null) ";
                    }
                    else if (affSeulementLivreur && affSeulementTransporteur)
                    {
                        //pour les mettre dans la ligne de commande qu'on affiche LES LIVREURS                        
                        commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service ";//utile pour type_entite
                        // When both delivery flags are set, a row qualifies through any one of
                        // three routes: it is a transporter, its typeentite is flagged as
                        // delivery, or it is linked to a @livreur usager.
                        commande.CommandText += "where f.actif = 1 ";
                        commande.CommandText += "and (f.type_fournisseur = @typeTransporteur or ty.est_livraison = 1 or u.type_employe = @livreur) ";
                    }
                    else
                    {
                        commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service ";
                        // Every path through this branch appends exactly one condition after "and
                        // ". This keeps the WHERE valid before the optional clauses that follow.
                        commande.CommandText += "where f.actif = 1 and ";
                        if (affSeulementTransporteur)
                        {
                            // A lone transporter flag takes precedence over the delivery flag only
                            // because it is tested first. The case where both flags are set has
                            // already been handled above.
                            commande.CommandText += "f.type_fournisseur = @typeTransporteur ";
                        }
                        else if (affSeulementLivreur)
                        {
                            //pour les mettre dans la ligne de commande qu'on affiche LES LIVREURS
                            commande.CommandText += "(u.type_employe = @livreur or ty.est_livraison = 1) ";
                        }
                        else
                        {
                            // With no mode flag, a row is kept when its type_fournisseur matches
                            // any of the three type codes.
                            commande.CommandText += "(f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp or f.type_fournisseur = @typeTransporteur) ";
                        }
                        // seulementFS drops rows linked to usagers of other employee codes. It
                        // keeps suppliers with no usager, usagers with the delivery or installer
                        // codes, and delivery-flagged typeentite rows.
                        if (seulementFS) commande.CommandText += " and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint or ty.est_livraison = 1) ";
                    }
                    // Each branch above ends with a WHERE condition, so this clause can be chained
                    // with "and" in every mode.
                    if (!string.IsNullOrWhiteSpace(code)) commande.CommandText += "and f.numero like @code ";
                    // Grouping collapses the extra rows the usager left join produces when several
                    // usagers point to one supplier, so each supplier appears once. The subquery
                    // columns do not change between those rows.
                    commande.CommandText += "group by f.idfournisseur ";
                    // "1 = 1" gives every following filter the same "and ..." form, whichever of
                    // the three text filters are present. HAVING is used because NomAff, TypeFr,
                    // TypeAn and Commentaire are select aliases.
                    if (!string.IsNullOrWhiteSpace(fournisseur) || !string.IsNullOrWhiteSpace(typeIns) || !string.IsNullOrWhiteSpace(comment)) commande.CommandText += "having 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(fournisseur))
                    {
                        // Each space-separated word must appear somewhere in NomAff, in any order.
                        // For example, "jean trem" adds @nomAff0 = "%jean%" and @nomAff1 =
                        // "%trem%", and both must match.
                        string[] temp = fournisseur.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string q in temp)
                        {
                            commande.CommandText += "and NomAff like @nomAff" + i + " ";
                            // The index restarts at 0 in each filter loop, but each filter uses
                            // its own prefix, so the parameter names never collide.
                            commande.Parameters.Add("@nomAff" + i, MySqlDbType.String).Value = "%" + q + "%";
                            i++;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(typeIns))
                    {
                        string[] temp = typeIns.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string q in temp)
                        {
                            // A word passes if it appears in either the French or the English type
                            // label.
                            commande.CommandText += "and (TypeFr like @typeIns" + i + " or TypeAn like @typeIns" + i + ") ";
                            commande.Parameters.Add("@typeIns" + i, MySqlDbType.String).Value = "%" + q + "%";
                            i++;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(comment))
                    {
                        string[] temp = comment.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string q in temp)
                        {
                            // Comment words are matched the same way, each as a separate AND-ed
                            // substring of Commentaire.
                            commande.CommandText += "and Commentaire like @comment" + i + " ";
                            commande.Parameters.Add("@comment" + i, MySqlDbType.String).Value = "%" + q + "%";
                            i++;
                        }
                    }
                    commande.CommandText += ";";
                    bd.MySqlConnection.Open();
                    // Columns are read by position, so the ordinals below must follow the select
                    // list above: id, numero, NomAff, type, TypeFr, TypeAn, Commentaire, Occupe,
                    // NonDisponible, TypeOccupation, type_employe.
                    MySqlDataReader r = commande.ExecuteReader();
                    List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                    while (r.Read())
                    {
                        var service = new Comptabilite.Fournisseur(r.GetInt32(0), r.GetString(1));
                        service.NomAffichage = r.GetString(2);
                        service.TypeFournisseur = (Comptabilite.Fournisseur.Type)r.GetInt16(3);
                        if (!r.IsDBNull(4)) service.TypeInstallationFR = r.GetString(4);
                        if (!r.IsDBNull(5)) service.TypeInstallationAN = r.GetString(5);
                        if (!r.IsDBNull(6)) service.Commentaire = r.GetString(6);
                        // The counts become flags, so zero gives false and any positive count, for
                        // example 2, gives true.
                        service.Occupe = System.Convert.ToBoolean(r.GetInt16(7));
                        service.NonDisponible = System.Convert.ToBoolean(r.GetInt16(8));
                        service.TypeOccupe = r.GetString(9);
                        // type_employe is null when no usager is linked, and TypeEmploye2 is then
                        // left unset.
                        if (!r.IsDBNull(10)) service.TypeEmploye2 = (RENSATIX.Entites.Usager.TypeEmploye)r.GetInt16(10);
                        lstFournisseur.Add(service);
                    }

                    bd.MySqlConnection.Close();
                    // Clearing the parameters leaves the command with none, so a later query built
                    // on it cannot reuse @date, @code or the numbered word parameters.
                    commande.Parameters.Clear();
                    return lstFournisseur;
                }
            }
            /// <summary>
            /// Runs the same supplier and usager filter as the scheduling query below but returns a
            /// list with at most one supplier. The list is empty when none matches. No ORDER BY is
            /// given, so which matching row comes back is up to the database.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServciceEtEmployeLimit1(bool seulementActif, string database = null, string address = null)
            {
                using (Connexion bd = new Connexion(database, address))
                {
                    MySqlCommand commande = bd.MySqlCommande;
                    commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.fournisseurService;
                    commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.employe;
                    commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                    commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                    commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                    // Without a linked usager a supplier passes the usager test; with one, the
                    // usager must carry one of the three codes. seulementActif additionally
                    // requires the supplier to be active and, if a usager is linked, that the
                    // usager is active too.
                    commande.CommandText = string.Format("select f.* from fournisseur_s as f left join usager as u on u.idfournisseurservice = f.idfournisseur where (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp){0}", seulementActif ? " and f.actif = 1 and (u.id is null or u.actif = 1)" : string.Empty);
                    commande.CommandText += " limit 1;";
                    bd.MySqlConnection.Open();
                    MySqlDataReader r = commande.ExecuteReader();
                    List<Comptabilite.Fournisseur> reponse = new List<Comptabilite.Fournisseur>();
                    while (r.Read())
                    {
                        // Because f.* is read by ordinal, this mapping depends on the physical
                        // column order of fournisseur_s. Adding or reordering a column there
                        // shifts every index from that point on.
                        var service = new Comptabilite.Fournisseur(r.GetInt32(0), r.GetString(1));
                        service.Nom = r.GetString(2);
                        service.Adresse = r.GetString(3);
                        service.Ville = r.GetString(4);
                        service.IdPays = r.GetInt32(5);
                        service.IdProvince = r.GetInt32(6);
                        service.CodePostal = r.GetString(7);
                        if (!r.IsDBNull(8)) service.CleTri = r.GetString(8);
                        if (!r.IsDBNull(9)) service.Courriel = r.GetString(9);
                        if (!r.IsDBNull(10)) service.SiteWeb = r.GetString(10);
                        service.TypeFournisseur = (Comptabilite.Fournisseur.Type)r.GetInt16(11);
                        service.Langue = (Entites.Parametre.Langue)r.GetInt16(12);
                        service.Actif = System.Convert.ToBoolean(r.GetInt16(13));
                        if (!r.IsDBNull(14)) service.IdTaxeGroupe = r.GetInt32(14);
                        if (!r.IsDBNull(15)) service.IdTermePaiement = r.GetInt32(15);
                        // IdPayable, TypeHoraire (column 40) and IdDevise (column 41) are read
                        // without a null check, so those columns must hold values.
                        service.IdPayable = r.GetInt16(16);
                        if (!r.IsDBNull(17)) service.IdModePaiement = r.GetInt32(17);
                        if (!r.IsDBNull(18)) service.IdCompteAchat = r.GetInt32(18);
                        if (!r.IsDBNull(19)) service.IdPayeA = r.GetInt32(19);
                        if (!r.IsDBNull(20)) service.NumeroTPS = r.GetString(20);
                        if (!r.IsDBNull(21)) service.NumeroTVQ = r.GetString(21);
                        if (!r.IsDBNull(22)) service.LimiteAchat = r.GetDecimal(22);
                        service.DesactiverCourrielAutomatique = System.Convert.ToBoolean(r.GetInt16(23));
                        if (!r.IsDBNull(24)) service.IdTypeFournisseurService = r.GetInt32(24);
                        if (!r.IsDBNull(25)) service.IdModeLivraison = r.GetInt32(25);
                        if (!r.IsDBNull(26)) service.IdVehicule = r.GetInt32(26);
                        if (!r.IsDBNull(27)) service.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)r.GetInt16(27);
                        if (!r.IsDBNull(28)) service.NumeroIdentification = r.GetString(28);
                        if (!r.IsDBNull(29)) service.NumeroRBQ = r.GetString(29);
                        if (!r.IsDBNull(30)) service.NumeroCCQ = r.GetString(30);
                        if (!r.IsDBNull(31)) service.NumeroNEQ = r.GetString(31);
                        if (!r.IsDBNull(32)) service.Escompte = r.GetDecimal(32);
                        if (!r.IsDBNull(33)) service.InstitutionDD = r.GetString(33);
                        if (!r.IsDBNull(34)) service.SuccursaleDD = r.GetString(34);
                        if (!r.IsDBNull(35)) service.CompteDD = r.GetString(35);
                        if (!r.IsDBNull(36)) service.EscompteCoutImport = r.GetDecimal(36);
                        if (!r.IsDBNull(37)) service.MargePrixImport = r.GetDecimal(37);
                        if (!r.IsDBNull(38)) service.NomAffichage = r.GetString(38);
                        if (!r.IsDBNull(39)) service.Commentaire = r.GetString(39);
                        // Column 40 is cast straight to InstallationAssignation.Type, so stored
                        // values are expected to match that enum's members.
                        service.TypeHoraire = (InstallationAssignation.Type)r.GetInt16(40);
                        service.IdDevise = r.GetInt32(41);
                        if (!r.IsDBNull(42)) service.CouleurHoraire = r.GetString(42);
                        reponse.Add(service);
                    }
                    bd.MySqlConnection.Close();
                    commande.Parameters.Clear();
                    return reponse;
                }
            }

            /// <summary>
            /// Returns every supplier matching the same filter as the single-row version, without
            /// LIMIT. It also fills AffichageHoraire with the display name, falling back to nom.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServciceEtEmployeHoraire(bool seulementActif, string database = null, string address = null)
            {
                using (Connexion bd = new Connexion(database, address))
                {
                    MySqlCommand commande = bd.MySqlCommande;
                    commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.fournisseurService;
                    commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.employe;
                    commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                    commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                    commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                    // f.* fills ordinals 0–42 in the mapping below, so the appended
                    // ifnull(nom_affichage, nom) column lands at ordinal 43. There is no GROUP BY
                    // here, so a supplier linked to several qualifying usagers is returned once
                    // per usager.
                    commande.CommandText = string.Format("select f.*,ifnull(f.nom_affichage,f.nom) from fournisseur_s as f left join usager as u on u.idfournisseurservice = f.idfournisseur where (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp){0};", seulementActif ? " and f.actif = 1 and (u.id is null or u.actif = 1)" : string.Empty);

                    bd.MySqlConnection.Open();
                    MySqlDataReader r = commande.ExecuteReader();
                    List<Comptabilite.Fournisseur> reponse = new List<Comptabilite.Fournisseur>();
                    while (r.Read())
                    {
                        var service = new Comptabilite.Fournisseur(r.GetInt32(0), r.GetString(1));
                        service.Nom = r.GetString(2);
                        service.Adresse = r.GetString(3);
                        service.Ville = r.GetString(4);
                        service.IdPays = r.GetInt32(5);
                        service.IdProvince = r.GetInt32(6);
                        service.CodePostal = r.GetString(7);
                        if (!r.IsDBNull(8)) service.CleTri = r.GetString(8);
                        if (!r.IsDBNull(9)) service.Courriel = r.GetString(9);
                        if (!r.IsDBNull(10)) service.SiteWeb = r.GetString(10);
                        service.TypeFournisseur = (Comptabilite.Fournisseur.Type)r.GetInt16(11);
                        service.Langue = (Entites.Parametre.Langue)r.GetInt16(12);
                        service.Actif = System.Convert.ToBoolean(r.GetInt16(13));
                        if (!r.IsDBNull(14)) service.IdTaxeGroupe = r.GetInt32(14);
                        if (!r.IsDBNull(15)) service.IdTermePaiement = r.GetInt32(15);
                        service.IdPayable = r.GetInt16(16);
                        if (!r.IsDBNull(17)) service.IdModePaiement = r.GetInt32(17);
                        if (!r.IsDBNull(18)) service.IdCompteAchat = r.GetInt32(18);
                        if (!r.IsDBNull(19)) service.IdPayeA = r.GetInt32(19);
                        if (!r.IsDBNull(20)) service.NumeroTPS = r.GetString(20);
                        if (!r.IsDBNull(21)) service.NumeroTVQ = r.GetString(21);
                        if (!r.IsDBNull(22)) service.LimiteAchat = r.GetDecimal(22);
                        service.DesactiverCourrielAutomatique = System.Convert.ToBoolean(r.GetInt16(23));
                        if (!r.IsDBNull(24)) service.IdTypeFournisseurService = r.GetInt32(24);
                        if (!r.IsDBNull(25)) service.IdModeLivraison = r.GetInt32(25);
                        if (!r.IsDBNull(26)) service.IdVehicule = r.GetInt32(26);
                        if (!r.IsDBNull(27)) service.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)r.GetInt16(27);
                        if (!r.IsDBNull(28)) service.NumeroIdentification = r.GetString(28);
                        if (!r.IsDBNull(29)) service.NumeroRBQ = r.GetString(29);
                        if (!r.IsDBNull(30)) service.NumeroCCQ = r.GetString(30);
                        if (!r.IsDBNull(31)) service.NumeroNEQ = r.GetString(31);
                        if (!r.IsDBNull(32)) service.Escompte = r.GetDecimal(32);
                        if (!r.IsDBNull(33)) service.InstitutionDD = r.GetString(33);
                        if (!r.IsDBNull(34)) service.SuccursaleDD = r.GetString(34);
                        if (!r.IsDBNull(35)) service.CompteDD = r.GetString(35);
                        if (!r.IsDBNull(36)) service.EscompteCoutImport = r.GetDecimal(36);
                        if (!r.IsDBNull(37)) service.MargePrixImport = r.GetDecimal(37);
                        if (!r.IsDBNull(38)) service.NomAffichage = r.GetString(38);
                        if (!r.IsDBNull(39)) service.Commentaire = r.GetString(39);
                        service.TypeHoraire = (InstallationAssignation.Type)r.GetInt16(40);
                        service.IdDevise = r.GetInt32(41);
                        if (!r.IsDBNull(42)) service.CouleurHoraire = r.GetString(42);
                        // Ordinal 43 is the computed name column. It is read without a null check,
                        // so it depends on nom_affichage or nom being non-null.
                        service.AffichageHoraire = r.GetString(43);
                        reponse.Add(service);
                    }
                    // This close and parameter clear mirror the two methods above. The same
                    // command therefore ends with no parameters after each call.
                    bd.MySqlConnection.Close();
                    commande.Parameters.Clear();
                    return reponse;
                }
            }

        }
    }
}
