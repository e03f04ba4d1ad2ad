/*
 * Loads service suppliers, employees and carriers from MySQL into Comptabilite.Fournisseur objects
 * for display or selection. The two display methods work the same way: they add fixed type codes
 * as parameters, build a select whose correlated subqueries count bookings and unavailability for
 * one day or a date range, add a where clause chosen by the role flags, and then add per-word LIKE
 * filters after a HAVING. Each method runs a reader on the caller's command, maps columns by
 * position, disposes the reader and clears the command's parameters before returning. The third
 * method reads every column of at most one matching row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENSATIX.Comptabilite;
using MySqlConnector;
using Microsoft.VisualBasic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fournisseur
        {
            #region --- Methodes ---

            /// <summary>
            /// Returns active suppliers that match the role flags, with the booking and
            /// unavailability state for the single day in date. The caller supplies a command on an
            /// open connection. The method adds its own parameter names to that command, so the
            /// command should not already hold them.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServiceEmployeEtTransporteurPourAffichage(MySqlCommand commande, DateTime date, string code, string fournisseur, string typeIns, string comment, bool affSeulementLivreur, bool affSeulementTransporteur, bool affSeulementInstalleur, bool seulementFS)
            {
                // These codes are compared with f.type_fournisseur (@typeFS, @typeEmp,
                // @typeTransporteur) or with u.type_employe (@livreur, @installateurext,
                // @installateurint). @typeEmp and @livreur share a value but apply to different
                // columns.
                commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@typeTransporteur", MySqlDbType.Int16).Value = 4;
                commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                // .Date drops the time part. The SQL also wraps every date in date(), so only the
                // day is compared.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Makes a prefix match: code "AB" becomes "AB%" and matches numbers that start
                // with AB. The parameter is added only when code is not blank, which is the same
                // test that adds the "f.numero like @code" clause.
                if (!string.IsNullOrWhiteSpace(code)) commande.Parameters.Add("@code", MySqlDbType.String).Value = code + "%";
                // NomAff falls back to nom when nom_affichage is null. Carriers get fixed labels
                // for TypeFr and TypeAn; other rows take the typeentite descriptions, which are
                // null when there is no type. Occupe counts the supplier's occurrences on the day.
                // NonDisponible counts availability periods that contain the day. TypeOccupation
                // joins the day's assignment types with '|', or is '' when there are none.
                commande.CommandText = "select " +
                                       "f.idfournisseur, f.numero, ifnull(f.nom_affichage, f.nom) NomAff, f.type_fournisseur, if (f.type_fournisseur = @typeTransporteur, 'TRANSPORTEUR', ty.descriptionfr) TypeFr, if (f.type_fournisseur = @typeTransporteur, 'CARRIER', ty.descriptionan) TypeAn, f.commentaire Commentaire," +
                                       "(select count(ins.id) from installationoccurence_fs as occFs join installationoccurence as ins on ins.id = occFs.idoccurence and date(ins.Date) = date(@date) where occFs.idfournisseur = f.idfournisseur) Occupe, " +
                                       "(select count(dis.Id) from disponibilite as dis where dis.IdFournisseurService = f.idfournisseur and date(@date) between date(dis.datedebut) and date(dis.datefin)) NonDisponible, " +
                                       "ifnull((select group_concat(ins.type separator '|') from installationoccurence_fs as occFs join installationoccurence as occ on occ.id = occFs.idoccurence and date(occ.Date) = date(@date) join installationassignation as ins on ins.id = occ.idassignation where occFs.idfournisseur = f.idfournisseur), '') TypeOccupation, f.courriel,f.idtype_fournisseur_service " +
                                       "from fournisseur_s as f " +
                                       "left join usager as u on u.idfournisseurservice = f.idfournisseur ";

                // The flags are checked in order: affSeulementInstalleur wins over the others.
                // seulementFS is applied only in the final else branch.
                if (affSeulementInstalleur)
                {
                    // Installer mode keeps service suppliers and employees whose user role is
                    // external or internal installer. It drops delivery-type entities, but keeps
                    // rows with no type entity, whose est_livraison is null because of the left
                    // join.
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service " +
                                            "where f.actif = 1 and (f.type_fournisseur = @typeFS or u.type_employe = @installateurext or u.type_employe = @installateurint) " +
                                            "and (ty.est_livraison = 0 or ty.est_livraison is null) ";
                }
                else if (affSeulementLivreur & affSeulementTransporteur)
                {
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service " +
                                            "where f.actif = 1 and (f.type_fournisseur = @typeTransporteur or ty.est_livraison = 1 or u.type_employe = @livreur) ";
                }
                else
                {
                    // The typeentite join must come before the where clause because the select
                    // list uses ty for the type descriptions.
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service ";
                    commande.CommandText += "where f.actif = 1 and ";
                    // Only one of the three conditions is used: carriers only, deliverers only (by
                    // user role or delivery type), or else every service supplier, employee and
                    // carrier.
                    if (affSeulementTransporteur) commande.CommandText += "f.type_fournisseur = @typeTransporteur ";
                    else if (affSeulementLivreur) commande.CommandText += "(u.type_employe = @livreur or ty.est_livraison = 1) ";
                    else commande.CommandText += "(f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp or f.type_fournisseur = @typeTransporteur) ";
                    // seulementFS keeps suppliers with no linked user, or with a user in one of
                    // the three field roles. It starts with a space and "and" so it attaches to
                    // the condition just written.
                    if (seulementFS) commande.CommandText += " and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) ";
                }

                // Added after the role branches so it attaches to the where clause. Each branch
                // ends its text with a space so this "and" joins cleanly.
                if (!string.IsNullOrWhiteSpace(code)) commande.CommandText += "and f.numero like @code ";
                // The keyword filters use select aliases (NomAff, TypeFr, TypeAn, Commentaire),
                // which MySQL accepts in HAVING but not in WHERE. The always-true "1 = 1" lets
                // each following filter start with "and".
                if (!string.IsNullOrWhiteSpace(fournisseur) || !string.IsNullOrWhiteSpace(typeIns) || !string.IsNullOrWhiteSpace(comment)) commande.CommandText += "having 1 = 1 "; //obligatoire pour les filtres suivant

                // One counter is shared by all three filter groups so that parameter names stay
                // unique. For example, fournisseur "abc def" and typeIns "xyz" produce @motCle0,
                // @motCle1 and @motCle2.
                int indexMotCle = 0;
                if (!string.IsNullOrWhiteSpace(fournisseur))
                {
                    // Splitting on spaces with empty entries removed turns "  abc   def " into
                    // "abc" and "def". Every word must appear in the name (the clauses are joined
                    // with AND), in any order.
                    string[] MotCle = fournisseur.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        commande.CommandText += "and NomAff like @motCle" + indexMotCle + " ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(typeIns))
                {
                    string[] MotCle = typeIns.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        // One parameter is used for both columns, so a word matches if either the
                        // French or the English label contains it. Carriers match on TRANSPORTEUR
                        // or CARRIER.
                        commande.CommandText += "and (TypeFr like @motCle" + indexMotCle + " or TypeAn like @motCle" + indexMotCle + ") ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(comment))
                {
                    string[] MotCle = comment.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        // LIKE on a null Commentaire is not true, so suppliers without a comment
                        // are dropped whenever a comment filter is given.
                        commande.CommandText += "and Commentaire like @motCle" + indexMotCle + " ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }
                
                commande.CommandText += ";";
                // The reader runs on the caller's command, so the connection and any transaction
                // belong to the caller.
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                while (lecteur.Read())
                {
                    // Column indexes follow the order of the select list, so any change to that
                    // list must be matched here. numero is read without a null check.
                    Comptabilite.Fournisseur leFournisseur = new RENSATIX.Comptabilite.Fournisseur(lecteur.GetInt32(0), lecteur.GetString(1));
                    leFournisseur.NomAffichage = lecteur.GetString(2);
                    // type_fournisseur is read as a 16-bit integer and cast straight to the enum.
                    // An unknown code still produces an enum value.
                    leFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)lecteur.GetInt16(3);
                    if (!lecteur.IsDBNull(4)) leFournisseur.TypeInstallationFR = lecteur.GetString(4);
                    if (!lecteur.IsDBNull(5)) leFournisseur.TypeInstallationAN = lecteur.GetString(5);
                    if (!lecteur.IsDBNull(6)) leFournisseur.Commentaire = lecteur.GetString(6);
                    // Any non-zero count becomes true. For example, two bookings on the day give
                    // Occupe = true, and zero gives false.
                    leFournisseur.Occupe = System.Convert.ToBoolean(lecteur.GetInt16(7));
                    leFournisseur.NonDisponible = System.Convert.ToBoolean(lecteur.GetInt16(8));
                    // No null check is needed here because ifnull in the select turns a missing
                    // TypeOccupation into ''.
                    leFournisseur.TypeOccupe = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10)) leFournisseur.Courriel = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11)) leFournisseur.IdTypeFournisseurService = lecteur.GetInt32(11);
                    lstFournisseur.Add(leFournisseur);
                }
                // The reader must be disposed before the connection can run another command.
                lecteur.Dispose();
                // Clears every parameter on the command, including any the caller added before the
                // call.
                commande.Parameters.Clear();
                return lstFournisseur;
            }


            /// <summary>
            /// Same query and filters as the single-day version, but the booking and unavailability
            /// state covers the inclusive range dateDebut to dateFin. It also reads city, postal
            /// code and schedule colour. The role and keyword filter code is duplicated, so changes
            /// must be made in both methods.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServiceEmployeEtTransporteurPourAffichage2(MySqlCommand commande, DateTime dateDebut, DateTime dateFin, string code, string fournisseur, string typeIns, string comment, bool affSeulementLivreur, bool affSeulementTransporteur, bool affSeulementInstalleur, bool seulementFS)
            {
                commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@typeTransporteur", MySqlDbType.Int16).Value = 4;
                commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                // Both bounds are truncated to the day. A range where dateFin is before dateDebut
                // matches no bookings, and the overlap test finds no periods.
                commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = dateDebut.Date;
                commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.Date;
                if (!string.IsNullOrWhiteSpace(code)) commande.Parameters.Add("@code", MySqlDbType.String).Value = code + "%";
                // Bookings count when their day lies between the two bounds, both included.
                // Unavailability uses an overlap test: a period from the 3rd to the 10th overlaps
                // a range from the 8th to the 12th because 3 <= 12 and 10 >= 8. f.courriel appears
                // twice in the list, at positions 10 and 14.
                commande.CommandText = "select " +
                                       "f.idfournisseur, f.numero, ifnull(f.nom_affichage, f.nom) NomAff, f.type_fournisseur, if (f.type_fournisseur = @typeTransporteur, 'TRANSPORTEUR', ty.descriptionfr) TypeFr, if (f.type_fournisseur = @typeTransporteur, 'CARRIER', ty.descriptionan) TypeAn, f.commentaire Commentaire, " +
                                       "(select count(ins.id) from installationoccurence_fs as occFs join installationoccurence as ins on ins.id = occFs.idoccurence where occFs.idfournisseur = f.idfournisseur and date(ins.Date) between date(@dateDebut) and date(@dateFin)) Occupe, " +
                                       "(select count(dis.Id) from disponibilite as dis where dis.IdFournisseurService = f.idfournisseur and dis.dateDebut <= @dateFin and dis.dateFin >= @dateDebut) NonDisponible, " +
                                       "ifnull((select group_concat(ins.type separator '|') from installationoccurence_fs as occFs join installationoccurence as occ on occ.id = occFs.idoccurence join installationassignation as ins on ins.id = occ.idassignation where occFs.idfournisseur = f.idfournisseur and date(occ.Date) between date(@dateDebut) and date(@dateFin)), '') TypeOccupation, " +
                                       "f.courriel, f.idtype_fournisseur_service, f.ville, f.code_postal, f.courriel,f.couleur_horaire " +

                                        "from fournisseur_s as f " +
                                        "left join usager as u on u.idfournisseurservice = f.idfournisseur ";

                // Same role logic as the single-day method: installer mode wins, and seulementFS
                // applies only in the final else branch.
                if (affSeulementInstalleur)
                {
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service " +
                                            "where f.actif = 1 and (f.type_fournisseur = @typeFS or u.type_employe = @installateurext or u.type_employe = @installateurint) " +
                                            "and (ty.est_livraison = 0 or ty.est_livraison is null) ";
                }
                else if (affSeulementLivreur & affSeulementTransporteur)
                {
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service " +
                                            "where f.actif = 1 and (f.type_fournisseur = @typeTransporteur or ty.est_livraison = 1 or u.type_employe = @livreur) ";
                }
                else
                {
                    commande.CommandText += "left join typeentite as ty on ty.id = f.idtype_fournisseur_service ";
                    commande.CommandText += "where f.actif = 1 and ";
                    if (affSeulementTransporteur) commande.CommandText += "f.type_fournisseur = @typeTransporteur ";
                    else if (affSeulementLivreur) commande.CommandText += "(u.type_employe = @livreur or ty.est_livraison = 1) ";
                    else commande.CommandText += "(f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp or f.type_fournisseur = @typeTransporteur) ";
                    if (seulementFS) commande.CommandText += " and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) ";
                }
                if (!string.IsNullOrWhiteSpace(code)) commande.CommandText += "and f.numero like @code ";
                // HAVING is needed because the following filters refer to select aliases. "1 = 1"
                // lets every filter begin with "and".
                if (!string.IsNullOrWhiteSpace(fournisseur) || !string.IsNullOrWhiteSpace(typeIns) || !string.IsNullOrWhiteSpace(comment)) commande.CommandText += "having 1 = 1 "; //obligatoire pour les filtres suivant

                // The counter is shared across the three groups to keep the @motCle parameter
                // names distinct.
                int indexMotCle = 0;
                if (!string.IsNullOrWhiteSpace(fournisseur))
                {
                    string[] MotCle = fournisseur.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        commande.CommandText += "and NomAff like @motCle" + indexMotCle + " ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(typeIns))
                {
                    string[] MotCle = typeIns.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        commande.CommandText += "and (TypeFr like @motCle" + indexMotCle + " or TypeAn like @motCle" + indexMotCle + ") ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(comment))
                {
                    string[] MotCle = comment.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in MotCle)
                    {
                        commande.CommandText += "and Commentaire like @motCle" + indexMotCle + " ";
                        commande.Parameters.Add("@motCle" + indexMotCle, MySqlDbType.String).Value = "%" + item + "%";
                        indexMotCle++;
                    }
                }
                commande.CommandText += ";";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                // Indexes 0 to 11 match the single-day version. 12 to 15 read the extra columns
                // added to this select.
                while (lecteur.Read())
                {
                    Comptabilite.Fournisseur leFournisseur = new RENSATIX.Comptabilite.Fournisseur(lecteur.GetInt32(0), lecteur.GetString(1));
                    leFournisseur.NomAffichage = lecteur.GetString(2);
                    leFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)lecteur.GetInt16(3);
                    if (!lecteur.IsDBNull(4)) leFournisseur.TypeInstallationFR = lecteur.GetString(4);
                    if (!lecteur.IsDBNull(5)) leFournisseur.TypeInstallationAN = lecteur.GetString(5);
                    if (!lecteur.IsDBNull(6)) leFournisseur.Commentaire = lecteur.GetString(6);
                    leFournisseur.Occupe = System.Convert.ToBoolean(lecteur.GetInt16(7));
                    leFournisseur.NonDisponible = System.Convert.ToBoolean(lecteur.GetInt16(8));
                    leFournisseur.TypeOccupe = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10)) leFournisseur.Courriel = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11)) leFournisseur.IdTypeFournisseurService = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12)) leFournisseur.Ville = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13)) leFournisseur.CodePostal = lecteur.GetString(13);
                    // Index 14 is the second f.courriel in the select, so Courriel is set again to
                    // the same value read at index 10.
                    if (!lecteur.IsDBNull(14)) leFournisseur.Courriel = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15)) leFournisseur.CouleurHoraire = lecteur.GetString(15);
                    lstFournisseur.Add(leFournisseur);
                }
                // The reader is disposed before the parameters are cleared, leaving the caller's
                // command ready for another query.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstFournisseur;
            }


            /// <summary>
            /// Retourne une liste de fournisseurs services de type employé ou fournisseur seulement
            /// </summary>
            /// <param name="seulementActif">si true, les fournisseurs de type employe doivent être actif et les fournisseurs de type service aussi</param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServciceEtEmployeLimit1(MySqlCommand commande, bool seulementActif)
            {
                // The enum values are stored into Int16 parameters. The role codes stay literals
                // and match those used by the display methods.
                commande.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.Fournisseur.Type.fournisseurService;
                commande.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.Fournisseur.Type.employe;
                commande.Parameters.Add("@livreur", MySqlDbType.Int16).Value = 3;
                commande.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = 4;
                // String.Format inserts the active-only condition in place of {0}, or nothing when
                // seulementActif is false. "u.id is null" keeps suppliers that have no linked
                // user, because the user's actif is checked only when such a user exists.
                commande.CommandText = String.Format("select f.* from fournisseur_s as f " +
                                                      "left join usager as u on u.idfournisseurservice = f.idfournisseur " +
                                                      "where (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp){0}",
                                                      seulementActif ? " and f.actif = 1 and (u.id is null or u.actif = 1)" : string.Empty);
                // The result list holds zero or one supplier. There is no order by, so which
                // matching row comes back is not fixed.
                commande.CommandText += " limit 1;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                while (lecteur.Read())
                {
                    // f.* is read by position, so these indexes depend on the column order of the
                    // fournisseur_s table. Adding or reordering columns there shifts every index
                    // below.
                    Comptabilite.Fournisseur leFournisseur = new RENSATIX.Comptabilite.Fournisseur(lecteur.GetInt32(0), lecteur.GetString(1));
                    // Name, address, city, country, province and postal code are read without null
                    // checks, so a null in any of them makes the read throw.
                    leFournisseur.Nom = lecteur.GetString(2);
                    leFournisseur.Adresse = lecteur.GetString(3);
                    leFournisseur.Ville = lecteur.GetString(4);
                    leFournisseur.IdPays = lecteur.GetInt32(5);
                    leFournisseur.IdProvince = lecteur.GetInt32(6);
                    leFournisseur.CodePostal = lecteur.GetString(7);
                    if (!lecteur.IsDBNull(8)) leFournisseur.CleTri = lecteur.GetString(8);
                    if (!lecteur.IsDBNull(9)) leFournisseur.Courriel = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10)) leFournisseur.SiteWeb = lecteur.GetString(10);
                    leFournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)lecteur.GetInt16(11);
                    // Language and the other integer codes are cast straight to their enums, just
                    // like type_fournisseur.
                    leFournisseur.Langue = (Parametre.Langue)lecteur.GetInt16(12);
                    // actif is read as a small integer. Any non-zero value becomes true.
                    leFournisseur.Actif = System.Convert.ToBoolean(lecteur.GetInt16(13));
                    if (!lecteur.IsDBNull(14)) leFournisseur.IdTaxeGroupe = lecteur.GetInt32(14);
                    if (!lecteur.IsDBNull(15)) leFournisseur.IdTermePaiement = lecteur.GetInt32(15);
                    // IdPayable is read without a null check, as a 16-bit value.
                    leFournisseur.IdPayable = lecteur.GetInt16(16);
                    if (!lecteur.IsDBNull(17)) leFournisseur.IdModePaiement = lecteur.GetInt32(17);
                    if (!lecteur.IsDBNull(18)) leFournisseur.IdCompteAchat = lecteur.GetInt32(18);
                    if (!lecteur.IsDBNull(19)) leFournisseur.IdPayeA = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20)) leFournisseur.NumeroTPS = lecteur.GetString(20);
                    if (!lecteur.IsDBNull(21)) leFournisseur.NumeroTVQ = lecteur.GetString(21);
                    if (!lecteur.IsDBNull(22)) leFournisseur.LimiteAchat = lecteur.GetDecimal(22);
                    // Like actif, a non-zero value turns off the automatic email flag.
                    leFournisseur.DesactiverCourrielAutomatique = System.Convert.ToBoolean(lecteur.GetInt16(23));
                    if (!lecteur.IsDBNull(24)) leFournisseur.IdTypeFournisseurService = lecteur.GetInt32(24);
                    if (!lecteur.IsDBNull(25)) leFournisseur.IdModeLivraison = lecteur.GetInt32(25);
                    if (!lecteur.IsDBNull(26)) leFournisseur.IdVehicule = lecteur.GetInt32(26);
                    if (!lecteur.IsDBNull(27)) leFournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)lecteur.GetInt16(27);
                    if (!lecteur.IsDBNull(28)) leFournisseur.NumeroIdentification = lecteur.GetString(28);
                    if (!lecteur.IsDBNull(29)) leFournisseur.NumeroRBQ = lecteur.GetString(29);
                    if (!lecteur.IsDBNull(30)) leFournisseur.NumeroCCQ = lecteur.GetString(30);
                    if (!lecteur.IsDBNull(31)) leFournisseur.NumeroNEQ = lecteur.GetString(31);
                    if (!lecteur.IsDBNull(32)) leFournisseur.Escompte = lecteur.GetDecimal(32);
                    if (!lecteur.IsDBNull(33)) leFournisseur.InstitutionDD = lecteur.GetString(33);
                    if (!lecteur.IsDBNull(34)) leFournisseur.SuccursaleDD = lecteur.GetString(34);
                    if (!lecteur.IsDBNull(35)) leFournisseur.CompteDD = lecteur.GetString(35);
                    if (!lecteur.IsDBNull(36)) leFournisseur.EscompteCoutImport = lecteur.GetDecimal(36);
                    if (!lecteur.IsDBNull(37)) leFournisseur.MargePrixImport = lecteur.GetDecimal(37);
                    if (!lecteur.IsDBNull(38)) leFournisseur.NomAffichage = lecteur.GetString(38);
                    if (!lecteur.IsDBNull(39)) leFournisseur.Commentaire = lecteur.GetString(39);
                    // The schedule type is read as a 16-bit code, cast to
                    // InstallationAssignation.Type and has no null check. The currency id that
                    // follows is read the same way.
                    leFournisseur.TypeHoraire = (InstallationAssignation.Type)lecteur.GetInt16(40);
                    leFournisseur.IdDevise = lecteur.GetInt32(41);
                    if (!lecteur.IsDBNull(42)) leFournisseur.CouleurHoraire = lecteur.GetString(42);
                    lstFournisseur.Add(leFournisseur);
                }
                // The reader is disposed first and then all parameters are cleared, as in the
                // display methods.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstFournisseur;
            }
            #endregion
        }
    }
}
