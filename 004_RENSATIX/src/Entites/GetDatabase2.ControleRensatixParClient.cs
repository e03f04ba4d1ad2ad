/*
 * Loads per-client control settings from the surf_client table into
 * RENSATIX.Comptabilite.Client.ControleRensatix objects, using a MySqlCommand that the caller
 * supplies and keeps owning. Two lookups bind a client id as @id and build at most one object from
 * the first row returned. A third reads every row of the table into a list. All three map columns
 * by ordinal position, not by name, so they depend on surf_client's column order and repeat one
 * mapping that must be kept in step. Each method disposes its reader and clears the command's
 * parameters before returning, so the same command can be reused for the next call.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ControleRensatix
        {
            /// <summary>
            /// Fetches one client's row from pelvinia.surf_client, inner-joined on id_instance to
            /// pelvinia.surf_instance, and also takes the instance name. A client whose id_instance
            /// has no matching surf_instance row produces no row, so the method returns null, the
            /// same as for an unknown id. The return type is fully qualified because, inside this
            /// nested class, the bare name ControleRensatix refers to the enclosing class and not
            /// to the entity.
            /// </summary>
            public RENSATIX.Comptabilite.Client.ControleRensatix GetControleRensatix(MySqlConnector.MySqlCommand commande, int idClient)
            {
                // The parameter is appended to the caller's command. The Clear at the end of the
                // method removes it again, so the command is handed back with no parameters.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                // sc.* expands to surf_client's columns in table order, and si.nom follows them.
                // With the 56 columns read below (ordinals 0 to 55), the name sits at ordinal 56.
                // Adding, dropping or reordering a column in surf_client shifts both the sc
                // ordinals and this one.
                commande.CommandText = "select sc.*,si.nom from pelvinia.surf_client as sc join pelvinia.surf_instance as si on si.id = sc.id_instance where idclient = @id;";
                MySqlConnector.MySqlDataReader dataread = commande.ExecuteReader();
                RENSATIX.Comptabilite.Client.ControleRensatix ctrl = null;
                // Only the first row is read. If several rows matched the id, the rest are ignored
                // and discarded when the reader is disposed.
                if (dataread.Read())
                {
                    // Ordinals 0 and 19 go to the constructor. That is why ordinal 19 is skipped
                    // in the property assignments that follow.
                    ctrl = new RENSATIX.Comptabilite.Client.ControleRensatix(dataread.GetInt32(0), dataread.GetInt32(19));
                    // These enum casts do no range check. A stored number with no named member
                    // still becomes an enum value holding that number.
                    ctrl.TypeDeClient = (Comptabilite.Client.ControleRensatix.TypeClient)dataread.GetInt16(1);
                    ctrl.RegroupementClient = (Comptabilite.Client.ControleRensatix.Regroupement)dataread.GetInt16(2);
                    ctrl.TypeCommerceClient = (Comptabilite.Client.ControleRensatix.TypeCommerce)dataread.GetInt16(3);
                    ctrl.LicenceProprietaire = dataread.GetInt32(4);
                    ctrl.LicenceComplete = dataread.GetInt32(5);
                    ctrl.LicenceLite = dataread.GetInt32(6);
                    ctrl.LicenceNomade = dataread.GetInt32(7);
                    // Flags are stored as small integers and read with GetInt16. Convert.ToBoolean
                    // turns 0 into false and any other value into true, so both 1 and 2 give true.
                    // A NULL in a column read without an IsDBNull check makes the Get call throw.
                    ctrl.ModuleCRM = Convert.ToBoolean(dataread.GetInt16(8));
                    ctrl.ModuleInventaireCamion = Convert.ToBoolean(dataread.GetInt16(9));
                    ctrl.AccesCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(10));
                    ctrl.FourniCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(11));
                    ctrl.AccesMobileAnnuel = Convert.ToBoolean(dataread.GetInt16(12));
                    ctrl.PostePOS = dataread.GetInt32(13);
                    ctrl.PosteEasypost = dataread.GetInt32(14);
                    ctrl.SynchroShopifyStandard = Convert.ToBoolean(dataread.GetInt16(15));
                    ctrl.SynchroShopifyMultiChannel = Convert.ToBoolean(dataread.GetInt16(16));
                    ctrl.ShopifySuccursaleAdditionelle = dataread.GetInt32(17);
                    ctrl.CloudStorageMaxSize = dataread.GetInt32(18);
                    ctrl.EstBureauChefRegroupement = Convert.ToBoolean(dataread.GetInt16(20));
                    ctrl.SynchroShopifyRegroupement = Convert.ToBoolean(dataread.GetInt16(21));
                    ctrl.SynchroProduitsRegroupement = Convert.ToBoolean(dataread.GetInt16(22));
                    ctrl.PasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(23));
                    ctrl.FacturerAuBFSynchroProduits = Convert.ToBoolean(dataread.GetInt16(24));
                    ctrl.FacturerAuBFPasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(25));
                    ctrl.FacturerAuBFSynchroShopify = Convert.ToBoolean(dataread.GetInt16(26));
                    ctrl.NePaiePlusFraisDeService = Convert.ToBoolean(dataread.GetInt16(27));
                    // For each nullable column guarded like this, a NULL leaves the property
                    // unassigned, so it keeps whatever value the constructor gave it.
                    if (!dataread.IsDBNull(28))
                    {
                        ctrl.CieDemoInstaller = dataread.GetDateTime(28);
                    }
                    if (!dataread.IsDBNull(29))
                    {
                        ctrl.CieOfficielleInstaller = dataread.GetDateTime(29);
                    }
                    if (!dataread.IsDBNull(30))
                    {
                        ctrl.GoLive = dataread.GetDateTime(30);
                    }
                    ctrl.Beta = Convert.ToBoolean(dataread.GetInt16(31));
                    if (!dataread.IsDBNull(32))
                    {
                        // The share key is optional. When the column is NULL, CleDePartage is
                        // simply not set and no error is raised.
                        ctrl.CleDePartage = dataread.GetString(32);
                    }
                    ctrl.NbreCieMax = dataread.GetInt32(33);
                    ctrl.LicenceProprietaireEnBanque = dataread.GetInt32(34);
                    ctrl.IdInstance = dataread.GetInt32(35);
                    ctrl.SynchroShopifyCentraliser = Convert.ToBoolean(dataread.GetInt16(36));
                    ctrl.SynchroShopifyCentraliserBureauChef = Convert.ToBoolean(dataread.GetInt16(37));
                    ctrl.SynchroShopifyCentraliserSuccAdditionnelle = Convert.ToBoolean(dataread.GetInt16(38));
                    ctrl.SynchroShopifyCentraliserFacturerAuBF = Convert.ToBoolean(dataread.GetInt16(39));
                    if (!dataread.IsDBNull(40))
                    {
                        ctrl.SynchroShopifyCentraliserDBDuBF = dataread.GetString(40);
                    }
                    // The terminal type is cast only when present. A NULL column leaves
                    // TerminalPaiement at its default, and a number with no named member passes
                    // through unchecked, as with the other enum casts.
                    if (!dataread.IsDBNull(41))
                    {
                        ctrl.TerminalPaiement = (TerminalPaiement.Type)dataread.GetInt16(41);
                    }
                    if (!dataread.IsDBNull(42))
                    {
                        ctrl.ResponsableFormation = dataread.GetString(42);
                    }
                    if (!dataread.IsDBNull(43))
                    {
                        ctrl.ResponsableFormation02 = dataread.GetString(43);
                    }
                    if (!dataread.IsDBNull(44))
                    {
                        ctrl.RessourceAssistanceDepart = dataread.GetString(44);
                    }
                    if (!dataread.IsDBNull(45))
                    {
                        ctrl.RessourceAssistanceDepart02 = dataread.GetString(45);
                    }
                    if (!dataread.IsDBNull(46))
                    {
                        ctrl.RessourceAssistanceDepart03 = dataread.GetString(46);
                    }
                    ctrl.ForcerFacturationAnnuelle = Convert.ToBoolean(dataread.GetInt16(47));
                    ctrl.CatalogueEnConsultationSeulement = Convert.ToBoolean(dataread.GetInt16(48));
                    ctrl.PaiementMensuel = Convert.ToBoolean(dataread.GetInt16(49));
                    ctrl.FactureMensuelModuleRegroupement = Convert.ToBoolean(dataread.GetInt16(50));
                    // This licence count is read with GetInt16, while the other licence counts use
                    // GetInt32, so this column is read as a 16-bit value.
                    ctrl.LicenceSousTraitant = dataread.GetInt16(51);
                    ctrl.NeGerePasInventaire = Convert.ToBoolean(dataread.GetInt16(52));
                    ctrl.NbreLicencesNomadeSimultanes = dataread.GetInt32(53);
                    ctrl.LicenceNomadePonctuelle = dataread.GetInt32(54);
                    ctrl.PosteFabrication = dataread.GetInt32(55);
                    // NomInstance comes from si.nom, the only column outside surf_client. The
                    // other two methods do not select it and leave this property unset. There is
                    // no IsDBNull check here, so a NULL instance name makes GetString throw.
                    ctrl.NomInstance = dataread.GetString(56);
                }
                // The reader is disposed before returning because a MySQL connection allows only
                // one open reader at a time. Leaving it open would make the caller's next
                // ExecuteReader on that connection fail.
                dataread.Dispose();
                // Clearing comes after Dispose. It leaves the command with no parameters even
                // though the caller keeps the command.
                commande.Parameters.Clear();
                return ctrl;
            }

            /// <summary>
            /// Uses the same column mapping as GetControleRensatix(commande, idClient) but does not
            /// read the instance name, so NomInstance stays unset. The inner join still applies: a
            /// client with no matching pelvinia.surf_instance row returns null even though no
            /// column from that table is used.
            /// </summary>
            public RENSATIX.Comptabilite.Client.ControleRensatix GetControleRensatixParIdClient(MySqlConnector.MySqlCommand commande, int idClient)
            {
                // The id is bound exactly as in the lookup above and removed again by the Clear
                // before returning.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                // surf_client is not prefixed with a schema here. It resolves against the
                // connection's default database, while surf_instance is always read from pelvinia.
                // Only sc.* is selected, so the highest ordinal is 55.
                commande.CommandText = "select sc.* from surf_client as sc join pelvinia.surf_instance as si on si.id = sc.id_instance where idclient = @id;";
                MySqlConnector.MySqlDataReader dataread = commande.ExecuteReader();
                RENSATIX.Comptabilite.Client.ControleRensatix ctrl = null;
                // As in the lookup above, only the first matching row is used, and the result
                // stays null when nothing matches.
                if (dataread.Read())
                {
                    // Ordinals 0 and 19 feed the constructor here too. Keep this list identical to
                    // the other two methods when surf_client changes.
                    ctrl = new RENSATIX.Comptabilite.Client.ControleRensatix(dataread.GetInt32(0), dataread.GetInt32(19));
                    ctrl.TypeDeClient = (Comptabilite.Client.ControleRensatix.TypeClient)dataread.GetInt16(1);
                    ctrl.RegroupementClient = (Comptabilite.Client.ControleRensatix.Regroupement)dataread.GetInt16(2);
                    ctrl.TypeCommerceClient = (Comptabilite.Client.ControleRensatix.TypeCommerce)dataread.GetInt16(3);
                    ctrl.LicenceProprietaire = dataread.GetInt32(4);
                    ctrl.LicenceComplete = dataread.GetInt32(5);
                    ctrl.LicenceLite = dataread.GetInt32(6);
                    ctrl.LicenceNomade = dataread.GetInt32(7);
                    ctrl.ModuleCRM = Convert.ToBoolean(dataread.GetInt16(8));
                    ctrl.ModuleInventaireCamion = Convert.ToBoolean(dataread.GetInt16(9));
                    ctrl.AccesCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(10));
                    ctrl.FourniCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(11));
                    ctrl.AccesMobileAnnuel = Convert.ToBoolean(dataread.GetInt16(12));
                    ctrl.PostePOS = dataread.GetInt32(13);
                    ctrl.PosteEasypost = dataread.GetInt32(14);
                    ctrl.SynchroShopifyStandard = Convert.ToBoolean(dataread.GetInt16(15));
                    ctrl.SynchroShopifyMultiChannel = Convert.ToBoolean(dataread.GetInt16(16));
                    ctrl.ShopifySuccursaleAdditionelle = dataread.GetInt32(17);
                    ctrl.CloudStorageMaxSize = dataread.GetInt32(18);
                    ctrl.EstBureauChefRegroupement = Convert.ToBoolean(dataread.GetInt16(20));
                    ctrl.SynchroShopifyRegroupement = Convert.ToBoolean(dataread.GetInt16(21));
                    ctrl.SynchroProduitsRegroupement = Convert.ToBoolean(dataread.GetInt16(22));
                    ctrl.PasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(23));
                    ctrl.FacturerAuBFSynchroProduits = Convert.ToBoolean(dataread.GetInt16(24));
                    ctrl.FacturerAuBFPasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(25));
                    ctrl.FacturerAuBFSynchroShopify = Convert.ToBoolean(dataread.GetInt16(26));
                    ctrl.NePaiePlusFraisDeService = Convert.ToBoolean(dataread.GetInt16(27));
                    // Nullable dates are skipped when NULL and keep the constructor's value. The
                    // columns without a check are expected to be non-null, or the Get call throws.
                    if (!dataread.IsDBNull(28))
                    {
                        ctrl.CieDemoInstaller = dataread.GetDateTime(28);
                    }
                    if (!dataread.IsDBNull(29))
                    {
                        ctrl.CieOfficielleInstaller = dataread.GetDateTime(29);
                    }
                    if (!dataread.IsDBNull(30))
                    {
                        ctrl.GoLive = dataread.GetDateTime(30);
                    }
                    ctrl.Beta = Convert.ToBoolean(dataread.GetInt16(31));
                    if (!dataread.IsDBNull(32))
                    {
                        ctrl.CleDePartage = dataread.GetString(32);
                    }
                    ctrl.NbreCieMax = dataread.GetInt32(33);
                    ctrl.LicenceProprietaireEnBanque = dataread.GetInt32(34);
                    ctrl.IdInstance = dataread.GetInt32(35);
                    ctrl.SynchroShopifyCentraliser = Convert.ToBoolean(dataread.GetInt16(36));
                    ctrl.SynchroShopifyCentraliserBureauChef = Convert.ToBoolean(dataread.GetInt16(37));
                    ctrl.SynchroShopifyCentraliserSuccAdditionnelle = Convert.ToBoolean(dataread.GetInt16(38));
                    ctrl.SynchroShopifyCentraliserFacturerAuBF = Convert.ToBoolean(dataread.GetInt16(39));
                    if (!dataread.IsDBNull(40))
                    {
                        ctrl.SynchroShopifyCentraliserDBDuBF = dataread.GetString(40);
                    }
                    if (!dataread.IsDBNull(41))
                    {
                        ctrl.TerminalPaiement = (TerminalPaiement.Type)dataread.GetInt16(41);
                    }
                    if (!dataread.IsDBNull(42))
                    {
                        ctrl.ResponsableFormation = dataread.GetString(42);
                    }
                    if (!dataread.IsDBNull(43))
                    {
                        ctrl.ResponsableFormation02 = dataread.GetString(43);
                    }
                    if (!dataread.IsDBNull(44))
                    {
                        ctrl.RessourceAssistanceDepart = dataread.GetString(44);
                    }
                    if (!dataread.IsDBNull(45))
                    {
                        ctrl.RessourceAssistanceDepart02 = dataread.GetString(45);
                    }
                    if (!dataread.IsDBNull(46))
                    {
                        ctrl.RessourceAssistanceDepart03 = dataread.GetString(46);
                    }
                    ctrl.ForcerFacturationAnnuelle = Convert.ToBoolean(dataread.GetInt16(47));
                    ctrl.CatalogueEnConsultationSeulement = Convert.ToBoolean(dataread.GetInt16(48));
                    ctrl.PaiementMensuel = Convert.ToBoolean(dataread.GetInt16(49));
                    ctrl.FactureMensuelModuleRegroupement = Convert.ToBoolean(dataread.GetInt16(50));
                    // This is the same 16-bit read of LicenceSousTraitant as in the other
                    // mappings.
                    ctrl.LicenceSousTraitant = dataread.GetInt16(51);
                    ctrl.NeGerePasInventaire = Convert.ToBoolean(dataread.GetInt16(52));
                    ctrl.NbreLicencesNomadeSimultanes = dataread.GetInt32(53);
                    ctrl.LicenceNomadePonctuelle = dataread.GetInt32(54);
                    // Ordinal 55 is the last value read here. The result set holds only
                    // surf_client's own columns, so this method has no instance name to map.
                    ctrl.PosteFabrication = dataread.GetInt32(55);
                }
                // The same cleanup order applies as above: the reader is closed first so the
                // connection can run another command, then the parameter list is emptied.
                dataread.Dispose();
                commande.Parameters.Clear();
                return ctrl;
            }

            /// <summary>
            /// Reads every row of surf_client, with no schema prefix, no join and no filter, and
            /// builds one object per row. Because there is no join with surf_instance, clients
            /// without a matching instance are included, and NomInstance is unset on every item.
            /// When the table is empty, the method returns an empty list, never null.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.ControleRensatix> GetControleRensatix(MySqlConnector.MySqlCommand commande)
            {
                MySqlConnector.MySqlDataReader dataread;

                // There is no ORDER BY, so the row order, and therefore the list order, is not
                // defined. Callers that need a stable sequence must sort the result themselves.
                commande.CommandText = "select * from surf_client;";
                dataread = commande.ExecuteReader();

                var lst = new List<RENSATIX.Comptabilite.Client.ControleRensatix>();
                // Each iteration builds a fresh object from the current row. If any unchecked
                // column holds a NULL, the Get call throws partway through the loop, and the list
                // built so far is not returned.
                while (dataread.Read())
                {
                    // The constructor takes ordinals 0 and 19 as in the single-row lookups. Every
                    // column mapping below must match those methods, ordinal for ordinal.
                    var ctrl = new RENSATIX.Comptabilite.Client.ControleRensatix(dataread.GetInt32(0), dataread.GetInt32(19));
                    ctrl.TypeDeClient = (Comptabilite.Client.ControleRensatix.TypeClient)dataread.GetInt16(1);
                    ctrl.RegroupementClient = (Comptabilite.Client.ControleRensatix.Regroupement)dataread.GetInt16(2);
                    ctrl.TypeCommerceClient = (Comptabilite.Client.ControleRensatix.TypeCommerce)dataread.GetInt16(3);
                    ctrl.LicenceProprietaire = dataread.GetInt32(4);
                    ctrl.LicenceComplete = dataread.GetInt32(5);
                    ctrl.LicenceLite = dataread.GetInt32(6);
                    ctrl.LicenceNomade = dataread.GetInt32(7);
                    ctrl.ModuleCRM = Convert.ToBoolean(dataread.GetInt16(8));
                    ctrl.ModuleInventaireCamion = Convert.ToBoolean(dataread.GetInt16(9));
                    ctrl.AccesCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(10));
                    ctrl.FourniCatalogueFournisseur = Convert.ToBoolean(dataread.GetInt16(11));
                    ctrl.AccesMobileAnnuel = Convert.ToBoolean(dataread.GetInt16(12));
                    ctrl.PostePOS = dataread.GetInt32(13);
                    ctrl.PosteEasypost = dataread.GetInt32(14);
                    ctrl.SynchroShopifyStandard = Convert.ToBoolean(dataread.GetInt16(15));
                    ctrl.SynchroShopifyMultiChannel = Convert.ToBoolean(dataread.GetInt16(16));
                    ctrl.ShopifySuccursaleAdditionelle = dataread.GetInt32(17);
                    ctrl.CloudStorageMaxSize = dataread.GetInt32(18);
                    ctrl.EstBureauChefRegroupement = Convert.ToBoolean(dataread.GetInt16(20));
                    ctrl.SynchroShopifyRegroupement = Convert.ToBoolean(dataread.GetInt16(21));
                    ctrl.SynchroProduitsRegroupement = Convert.ToBoolean(dataread.GetInt16(22));
                    ctrl.PasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(23));
                    ctrl.FacturerAuBFSynchroProduits = Convert.ToBoolean(dataread.GetInt16(24));
                    ctrl.FacturerAuBFPasserelleAcomba = Convert.ToBoolean(dataread.GetInt16(25));
                    ctrl.FacturerAuBFSynchroShopify = Convert.ToBoolean(dataread.GetInt16(26));
                    ctrl.NePaiePlusFraisDeService = Convert.ToBoolean(dataread.GetInt16(27));
                    // A NULL date leaves the property at its constructor value, as in the other
                    // two mappings.
                    if (!dataread.IsDBNull(28))
                    {
                        ctrl.CieDemoInstaller = dataread.GetDateTime(28);
                    }
                    if (!dataread.IsDBNull(29))
                    {
                        ctrl.CieOfficielleInstaller = dataread.GetDateTime(29);
                    }
                    if (!dataread.IsDBNull(30))
                    {
                        ctrl.GoLive = dataread.GetDateTime(30);
                    }
                    // Non-zero means true. For example, a stored 1 sets Beta to true and a stored
                    // 0 sets it to false.
                    ctrl.Beta = Convert.ToBoolean(dataread.GetInt16(31));
                    if (!dataread.IsDBNull(32))
                    {
                        ctrl.CleDePartage = dataread.GetString(32);
                    }
                    ctrl.NbreCieMax = dataread.GetInt32(33);
                    ctrl.LicenceProprietaireEnBanque = dataread.GetInt32(34);
                    ctrl.IdInstance = dataread.GetInt32(35);
                    ctrl.SynchroShopifyCentraliser = Convert.ToBoolean(dataread.GetInt16(36));
                    ctrl.SynchroShopifyCentraliserBureauChef = Convert.ToBoolean(dataread.GetInt16(37));
                    ctrl.SynchroShopifyCentraliserSuccAdditionnelle = Convert.ToBoolean(dataread.GetInt16(38));
                    ctrl.SynchroShopifyCentraliserFacturerAuBF = Convert.ToBoolean(dataread.GetInt16(39));
                    if (!dataread.IsDBNull(40))
                    {
                        ctrl.SynchroShopifyCentraliserDBDuBF = dataread.GetString(40);
                    }
                    if (!dataread.IsDBNull(41))
                    {
                        ctrl.TerminalPaiement = (TerminalPaiement.Type)dataread.GetInt16(41);
                    }
                    if (!dataread.IsDBNull(42))
                    {
                        ctrl.ResponsableFormation = dataread.GetString(42);
                    }
                    if (!dataread.IsDBNull(43))
                    {
                        ctrl.ResponsableFormation02 = dataread.GetString(43);
                    }
                    if (!dataread.IsDBNull(44))
                    {
                        ctrl.RessourceAssistanceDepart = dataread.GetString(44);
                    }
                    if (!dataread.IsDBNull(45))
                    {
                        ctrl.RessourceAssistanceDepart02 = dataread.GetString(45);
                    }
                    if (!dataread.IsDBNull(46))
                    {
                        ctrl.RessourceAssistanceDepart03 = dataread.GetString(46);
                    }
                    ctrl.ForcerFacturationAnnuelle = Convert.ToBoolean(dataread.GetInt16(47));
                    ctrl.CatalogueEnConsultationSeulement = Convert.ToBoolean(dataread.GetInt16(48));
                    ctrl.PaiementMensuel = Convert.ToBoolean(dataread.GetInt16(49));
                    ctrl.FactureMensuelModuleRegroupement = Convert.ToBoolean(dataread.GetInt16(50));
                    ctrl.LicenceSousTraitant = dataread.GetInt16(51);
                    ctrl.NeGerePasInventaire = Convert.ToBoolean(dataread.GetInt16(52));
                    ctrl.NbreLicencesNomadeSimultanes = dataread.GetInt32(53);
                    ctrl.LicenceNomadePonctuelle = dataread.GetInt32(54);
                    // This is the last ordinal read from each row. A new surf_client column needs
                    // a new line here and in both lookups.
                    ctrl.PosteFabrication = dataread.GetInt32(55);

                    // The object is added only after every column has been mapped, so the list
                    // never holds a half-filled entry from a row that threw.
                    lst.Add(ctrl);
                }
                // The reader is disposed after the loop has consumed every row, which frees the
                // connection for the caller's next command.
                dataread.Dispose();
                // This method adds no parameter of its own. The Clear still hands the command back
                // with an empty parameter list, including removing any parameters the caller left
                // on it.
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
}
