/*
 * Loads deliveries and their transaction lines from MySQL as display rows; each
 * VmLivraisonNonSorti is either a header for one delivery or a detail for one line, told apart by
 * TypeRequete. The two list methods and GetLivraison bind status ids looked up by Numero in
 * Singleton.GetInstance.LstStatutInstallation. Each builds one statement from UNION ALL branches,
 * split into headers and details and into l.type 2 or not, then reads every row by position into
 * the first constructor and sets the remaining fields afterwards. The constructors normalise
 * dates, supplier text and pickup status labels; CommandeClientOuLivraisonOuTransactionExiste is a
 * separate existence check.
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Livraisons;
using static RENSATIX.Entites.Notification;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using TypeTransaction = RENSATIX.Entites.Notification.TypeTransaction;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Row object with public fields. Every query method here reads a result row by column index
    /// straight into the 29-argument constructor, so each UNION branch's SELECT list and the
    /// constructor's parameter order must stay aligned; adding a column to one branch without the
    /// others makes the UNION fail or shifts every later index.
    /// </summary>
    public class VmLivraisonNonSorti
    {
        /// <summary>
        /// Id of the livraisons row. Header and detail rows of the same delivery share it, and
        /// every query sorts on it right after the date, so a delivery's rows stay next to each
        /// other in the returned list.
        /// </summary>
        public int IdLivraison;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public int Ligne;
        /// <summary>
        /// On header rows this is the transaction's branch (t.idsuccursale). On detail rows it is
        /// s.numero, the branch of the stock location, or of the transaction when the line has no
        /// location, because succursale is joined on ifnull(loc.idsuccursale, t.idsuccursale).
        /// </summary>
        public int IdSuccursale;
        /// <summary>
        /// l.idoccurence on header rows, 0 on detail rows. When it is positive, the non-type-2
        /// header branches use it in a subquery to fetch the assignation type that ends up in
        /// TypeHoraire.
        /// </summary>
        public int IdOccurence;
        /// <summary>
        /// Database id of the status (l.statut) on header rows and 0 on detail rows; NumeroStatut
        /// holds the status number instead, which is what the constructors test.
        /// </summary>
        public int IdStatut;
        public int NumeroStatut;
        /// <summary>
        /// l.idoccurence_livraison on every row. For deliveries of l.type 2 the queries inner-join
        /// installationoccurence on this id, so such a delivery with no matching occurrence
        /// produces no row at all.
        /// </summary>
        public int IdOccurenceLivraison;
        /// <summary>
        /// Read from l.mode for deliveries whose l.type is not 2 and from occ.modelivraison for
        /// type-2 deliveries.
        /// </summary>
        public int IdModeLivraison;
        /// <summary>
        /// l.idtransaction, selected on header and detail rows alike.
        /// </summary>
        public int IdTransaction;
        /// <summary>
        /// Set after construction from l.idsuccursale on header rows; detail rows receive 0 from
        /// the SQL.
        /// </summary>
        public int IdSuccursaleDepart;
        /// <summary>
        /// Delivery number l.numero; the notification subqueries match numeroreference against this
        /// value to fill the notification column.
        /// </summary>
        public string Numero;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string ProduitStock;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string DescriptionFr;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string DescriptionAn;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string Localisation;
        /// <summary>
        /// Status label from typeentite. For pickup-style deliveries the constructors overwrite
        /// only the label of the active language, so StatutFr and StatutAn can then disagree.
        /// </summary>
        public string StatutFr;
        public string StatutAn;
        /// <summary>
        /// On list header rows, the names of the delivery's linked suppliers joined with ';',
        /// display name falling back to nom, '' when none; on detail rows a single service supplier
        /// name or ''. The constructors replace it with "N/A" for the four pickup-style delivery
        /// types.
        /// </summary>
        public string FS;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string Succursale;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string UM;
        /// <summary>
        /// Status colour from typeentite on header rows; detail rows receive '' from the SQL.
        /// </summary>
        public string Couleur;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string Solde;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public string ModeLivraison;
        public string CommandePreparee;
        /// <summary>
        /// Set after construction from t.commande_client, with null turned into '' in SQL; detail
        /// rows always carry ''.
        /// </summary>
        public string CommandeClient;
        /// <summary>
        /// Company name alone when c.type_client is 1, otherwise first name, a space and last name,
        /// with each null part as ''. Detail rows carry ''.
        /// </summary>
        public string Client;
        public string SuccursaleDepart;
        /// <summary>
        /// Salesperson's first and last name from usager joined with a space, present on header and
        /// detail rows.
        /// </summary>
        public string Vendeur;
        /// <summary>
        /// Customer number c.numero, assigned only by the two list methods; GetLivraison leaves it
        /// unset.
        /// </summary>
        public string NumeroClient;
        /// <summary>
        /// Ship-to text made of the two expedie_a values. When that text is blank, the readers
        /// substitute the customer's address in the form "adresse, ville".
        /// </summary>
        public string LivreA;
        public string HintLivraison;
        /// <summary>
        /// t.facture, or '' when the column is null; detail rows select null, so they always get
        /// ''. GetLivraison does not assign it.
        /// </summary>
        public string FactureTransaction;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public decimal QteLivre;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public decimal QteNonLivre;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public DateTime DateInstallation;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public DateTime DateLivraisonOccurence;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public DateTime? DateSuiviLivraison;
        /// <summary>
        /// Header or detail, cast from result column 14, which every branch sets to 0 or 1. Only
        /// header rows have their notification column parsed.
        /// </summary>
        public Type TypeRequete;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public bool Selectionne;
        /// <summary>
        /// True when at least one livraisonModifier notification exists for the delivery number;
        /// only header rows ever set it.
        /// </summary>
        public bool ExisteParNumReferenceEtTypeNotif;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public bool Imprime;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public bool EnTransit;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public bool ExisteDetailNonPreparee;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public TypeLivraison TypeLivraison;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public TypeTransaction TypeTransaction;
        /// <summary>
        /// Pas présent dans la version Mobile
        /// </summary>
        public Bitmap Image;
        /// <summary>
        /// Assignation type of the delivery's installation: on non-type-2 headers looked up through
        /// l.idoccurence (0 when there is none), on type-2 headers read from the joined
        /// installationassignation, 0 on detail rows.
        /// </summary>
        public InstallationAssignation.Type TypeHoraire;
        public string NumeroMobile { get; set; }
        public string VendeurMobile { get; set; }
        public string FSMobile { get; set; }
        /// <summary>
        /// Pas présent dans la version Desktop
        /// </summary>
        public string DateMobile { get; set; }
        public string DateLivraisonMobile { get; set; }
        public string DateInstallationMobile { get; set; }
        public string StatutMobile { get; set; }
        public string CouleurMobile { get; set; }
        public string ModeLivraisonMobile { get; set; }
        public string ClientMobile { get; set; }
        public int NumeroStatutMobile { get; set; }
        public string LivreAMobile { get; set; }

        #region Constructeurs

        /// <summary>
        /// Copies the row values, then adjusts them by delivery type. For TypeLivraison.livraison
        /// the incoming dateIns becomes DateLivraisonOccurence, so the dateLivOcc argument is
        /// discarded for that type. Pickup status labels follow the application language through
        /// Langue.IsAnglais().
        /// </summary>
        public VmLivraisonNonSorti(int idLiv, string num, string fs, DateTime dateIns, string statutFr, string statutAn, int ligne, string prodStck, string descripFr, string descripAn, decimal qteLivre, string loc, string succ, string um,
            Type type, int idSucc, string couleur, int idOcc, int idStatut, string commPrep, int numStatut, string client, string vendeur, int idOccLiv, DateTime dateLivOcc, TypeLivraison typeLiv, int idModeLiv, TypeTransaction typeTransac, int idTransac)
        {
            this.IdLivraison = idLiv;
            this.Numero = num;
            this.Ligne = ligne;
            this.ProduitStock = prodStck;
            this.DescriptionFr = descripFr;
            this.DescriptionAn = descripAn;
            this.QteLivre = qteLivre;
            this.Localisation = loc;
            this.DateInstallation = dateIns;
            this.FS = fs;
            this.StatutFr = statutFr;
            this.StatutAn = statutAn;
            this.Succursale = succ;
            this.UM = um;
            this.TypeRequete = type;
            this.IdSuccursale = idSucc;
            this.Couleur = couleur;
            this.IdOccurence = idOcc;
            this.IdStatut = idStatut;
            this.CommandePreparee = commPrep;
            this.NumeroStatut = numStatut;
            this.Client = client;
            this.Vendeur = vendeur;
            this.IdOccurenceLivraison = idOccLiv;
            this.DateLivraisonOccurence = dateLivOcc;
            this.TypeLivraison = typeLiv;
            this.IdModeLivraison = idModeLiv;
            this.TypeTransaction = typeTransac;
            this.IdTransaction = idTransac;
            // A plain delivery has no installation: its single date is treated as the delivery
            // date, and DateInstallation is reset to year 1, the same value the queries send as
            // '0001-01-01' when there is no occurrence date.
            if(TypeLivraison == TypeLivraison.livraison)
            {
                DateLivraisonOccurence = DateInstallation;
                DateInstallation = new DateTime(1, 1, 1);
            }
            // FS becomes "N/A" for these four types whatever the query returned. Only
            // factureDirecte and remisParEntrepot then get a relabelled status; sansFacture and
            // remisParVous keep the label from the database.
            if ((TypeLivraison == TypeLivraison.factureDirecte || TypeLivraison == TypeLivraison.sansFacture || TypeLivraison == TypeLivraison.remisParEntrepot) || TypeLivraison == TypeLivraison.remisParVous)
            {
                FS = "N/A";
                // factureDirecte with status number 4 or 9 becomes a shipped pickup. Only the
                // field of the active language is overwritten. ToUpper uses the current culture,
                // so the French text becomes "CUEILLETTE EXPÉDIÉE" with accents kept.
                if(TypeLivraison == TypeLivraison.factureDirecte && (NumeroStatut == 4 || NumeroStatut == 9))
                {
                    if (Langue.IsAnglais()) StatutAn = "Pickup shipped".ToUpper();
                    else StatutFr = "Cueillette expédiée".ToUpper();
                }
                else if((TypeLivraison == TypeLivraison.factureDirecte || TypeLivraison == TypeLivraison.remisParEntrepot) && (NumeroStatut != 4 && NumeroStatut != 9))
                {
                    if (Langue.IsAnglais()) StatutAn = "Pickup".ToUpper();
                    else StatutFr = "Cueillette".ToUpper();
                }
            }
        }

        /// <summary>
        /// Constructeur pour les traductions
        /// </summary>
        public VmLivraisonNonSorti(int idLiv, string num, string fs, DateTime dateIns, string statutFr, string statutAn, int ligne, string prodStck, string descripFr, string descripAn, decimal qteLivre, string loc, string succ, string um,
            Type type, int idSucc, string couleur, int idOcc, int idStatut, string commPrep, int numStatut, string client, string vendeur, int idOccLiv, DateTime dateLivOcc, TypeLivraison typeLiv, int idModeLiv, TypeTransaction typeTransac, int idTransac, bool estAnglais)
        {
            // Same steps as the first constructor, except that the pickup label language comes
            // from estAnglais rather than Langue.IsAnglais(). A row can therefore be built in a
            // language other than the one the application is running in.
            this.IdLivraison = idLiv;
            this.Numero = num;
            this.Ligne = ligne;
            this.ProduitStock = prodStck;
            this.DescriptionFr = descripFr;
            this.DescriptionAn = descripAn;
            this.QteLivre = qteLivre;
            this.Localisation = loc;
            this.DateInstallation = dateIns;
            this.FS = fs;
            this.StatutFr = statutFr;
            this.StatutAn = statutAn;
            this.Succursale = succ;
            this.UM = um;
            this.TypeRequete = type;
            this.IdSuccursale = idSucc;
            this.Couleur = couleur;
            this.IdOccurence = idOcc;
            this.IdStatut = idStatut;
            this.CommandePreparee = commPrep;
            this.NumeroStatut = numStatut;
            this.Client = client;
            this.Vendeur = vendeur;
            this.IdOccurenceLivraison = idOccLiv;
            this.DateLivraisonOccurence = dateLivOcc;
            this.TypeLivraison = typeLiv;
            this.IdModeLivraison = idModeLiv;
            this.TypeTransaction = typeTransac;
            this.IdTransaction = idTransac;
            if (TypeLivraison == TypeLivraison.livraison)
            {
                DateLivraisonOccurence = DateInstallation;
                DateInstallation = new DateTime(1, 1, 1);
            }
            if ((TypeLivraison == TypeLivraison.factureDirecte || TypeLivraison == TypeLivraison.sansFacture || TypeLivraison == TypeLivraison.remisParEntrepot) || TypeLivraison == TypeLivraison.remisParVous)
            {
                FS = "N/A";
                if (TypeLivraison == TypeLivraison.factureDirecte && (NumeroStatut == 4 || NumeroStatut == 9))
                {
                    // With estAnglais false only StatutFr is replaced and StatutAn keeps the
                    // database text, and the reverse when it is true.
                    if (estAnglais) StatutAn = "Pickup shipped".ToUpper();
                    else StatutFr = "Cueillette expédiée".ToUpper();
                }
                else if ((TypeLivraison == TypeLivraison.factureDirecte || TypeLivraison == TypeLivraison.remisParEntrepot) && (NumeroStatut != 4 && NumeroStatut != 9))
                {
                    if (estAnglais) StatutAn = "Pickup".ToUpper();
                    else StatutFr = "Cueillette".ToUpper();
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Lists header and detail rows. A non-empty lstDates restricts rows to exactly those
        /// calendar days and takes precedence over aPartireDe; otherwise aPartireDe keeps days on
        /// or after its date, and with neither no date filter applies. idSucc of 0 or less means
        /// every branch. Headers exclude statuses enAtt, annule, reporte, pCom and 0; full detail
        /// rows also exclude exp, pExp, pPret and pret.
        /// </summary>
        public static List<VmLivraisonNonSorti> GetLstLivraisonNonSorti(DateTime? aPartireDe, int idSucc, List<DateTime> lstDates)
        {
            // The connection, command and reader are all used inside this using block, so the
            // Connexion is disposed on return and also when reading throws.
            using (Connexion maconnexion = new Connexion(true))
            {
                 MySqlCommand lacommande = maconnexion.MySqlCommande;
                List<VmLivraisonNonSorti> lstLivreNonSorti = new List<VmLivraisonNonSorti>();
                // @idSucc exists only when a branch is requested. Every SQL fragment that
                // references it is appended under the same idSucc > 0 test, so the two conditions
                // must stay in step.
                if (idSucc > 0) lacommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // The SQL compares l.statut with ids, not numbers, so each status is translated
                // from its Numero to its Id through the list held by Singleton.GetInstance. The
                // Numero-to-parameter mapping here matches the one used in the other two query
                // methods.
                lacommande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 1).Id;
                lacommande.Parameters.Add("@reporte", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 6).Id;
                lacommande.Parameters.Add("@annule", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 5).Id;
                lacommande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 4).Id;
                lacommande.Parameters.Add("@pExp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 7).Id;
                lacommande.Parameters.Add("@pPret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 8).Id;
                lacommande.Parameters.Add("@pCom", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 10).Id;
                lacommande.Parameters.Add("@pret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 3).Id;
                // Values of livraisons_fournisseur.type: type 0 suppliers are listed on headers of
                // non-type-2 deliveries, type 1 suppliers on headers of type-2 deliveries.
                lacommande.Parameters.Add("@fsDefault", MySqlDbType.Int16).Value = 0;
                lacommande.Parameters.Add("@fsAdditionnelle", MySqlDbType.Int16).Value = 1;
                // Notification types read by the header subquery that fills result column 33,
                // stored as Int16 values of the TypeNotification enum.
                lacommande.Parameters.Add("@livModifie", MySqlDbType.Int16).Value = (int)TypeNotification.livraisonModifier;
                lacommande.Parameters.Add("@suiviLivraison", MySqlDbType.Int16).Value = (int)TypeNotification.suiviLivraison;
                // Only the date part is bound, and the SQL wraps both sides in date(), so a time
                // of day on aPartireDe or on l.date has no effect on the comparison.
                if (aPartireDe.HasValue) lacommande.Parameters.Add("@date", MySqlDbType.Date).Value = aPartireDe.Value.Date;
                // Branch 1: one header row per non-type-2 delivery. Positions 6 to 14 hold
                // detail-only placeholders (Ligne 0, quantity 0, empty product and location text,
                // type 0 for header), and position 24 is year 1. The notification column returns 1
                // when a livraisonModifier notification exists for l.numero, otherwise the date of
                // the newest suiviLivraison notification, or null when there is none.
                lacommande.CommandText = "select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsDefault), " +
                    "l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction," +
                    "c.numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),if(l.idoccurence > 0,(select ass.type from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id where occ.id = l.idoccurence),0)," +
                    "if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)), l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale,t.facture " +
                    "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons ";
                // With a branch filter, the header keeps a delivery either when the delivery
                // belongs to that branch (any location passes) or when one of its stock locations
                // belongs to it. Without the filter no location table is joined for headers.
                if (idSucc > 0)
                    lacommande.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                // Inner joins on status and customer: a delivery whose status has no typeentite
                // row or whose transaction has no client_s row yields no header.
                lacommande.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                // With NePasAfficherInstallationTableauDeBord set on the active branch, a header
                // survives only if at least one line's product category has aucune_incidence other
                // than 1. The extra joins multiply rows, which the later group by folds back to
                // one per delivery.
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";
                lacommande.CommandText += "join usager as u on u.id = t.idusager_vendeur where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @pCom and l.statut <> 0 and l.type <> 2 ";
                // Builds "and (date(l.date) = 'd1' or date(l.date) = 'd2' ...) " from the list.
                // The premier flag makes only the first date skip the "or", so two dates give one
                // parenthesised group containing a single "or".
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(l.date) >= date(@date) ";
                // Folds the rows multiplied by the location and detail joins back into one header
                // per delivery.
                lacommande.CommandText += "group by l.idlivraisons ";
                // Branch 2: headers of type-2 deliveries. They take position 24 and the delivery
                // mode from the installation occurrence and the schedule type from its
                // assignation, and list type 1 suppliers instead of type 0.
                lacommande.CommandText += "union all select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsAdditionnelle), " +
                    "l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction," +
                    "c.numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),ass.type," +
                    "if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)), l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale,t.facture " +
                                    "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons ";
                if (idSucc > 0)
                    lacommande.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                lacommande.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";
                // Inner joins to installationoccurence and installationassignation drop any type-2
                // delivery that lacks either record.
                lacommande.CommandText += "join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison join installationassignation as ass on ass.id = occ.idassignation ";
                // Unlike branch 1, the date list is appended right after the last join and before
                // the where, so it extends that join's ON condition and tests occ.date; with an
                // inner join this filters the same way a where clause would.
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(occ.date) >= date(@date) "; lacommande.CommandText += "where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @pCom and l.statut <> 0 and l.type = 2 group by l.idlivraisons ";
                // Branch 3: one detail row per line and per stock-location branch of a non-type-2
                // delivery, with type 1 (detail). The product number is the stock number when
                // above 1, else the product's. QteLivre sums qte_livree over the grouped rows, and
                // Loc lists that line's shelf names within the same branch, comma-separated.
                // Header-only positions 29 to 37 get 0, '' or null.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, " +
                "'0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction,0,'','',0,null,0, '' CommandeClient,0,null from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                // Detail lines always need a category whose aucune_incidence is not 0; with the
                // dashboard option they must also differ from 1, matching the header filter.
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                // Here the branch filter is a plain condition on the location, so only lines
                // stocked in the requested branch appear, while the header also appears for the
                // delivery's own branch.
                if (idSucc > 0) lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                // Besides the header exclusions, details drop exp, pExp, pPret and pret. Lines in
                // pExp or pPret come instead from branches 5 and 6 with reduced quantities; no
                // detail branch in this method lists exp or pret lines.
                lacommande.CommandText += "join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom and l.statut <> 0 and l.type <> 2 ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(l.date) >= date(@date) ";
                // Grouping by delivery, line and location branch: a line stocked in two branches
                // yields two rows. Example: 3 units from two shelves in branch 1 and 2 units in
                // branch 2 give rows with QteLivre 3 and 2, each with its own shelf list.
                lacommande.CommandText += "group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale ";
                // Branch 4: the same detail rows for type-2 deliveries, with the occurrence date
                // at position 24 and the occurrence's delivery mode at position 26.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison , occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction,0,'','',0,null,0,'' CommandeClient,0,null " +
                "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0) lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                // The occurrence join comes last so that the date list appended next becomes part
                // of its ON condition, testing occ.date as in branch 2.
                lacommande.CommandText += "join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(occ.date) >= date(@date) ";
                // Same status exclusions as branch 3, restricted to type-2 deliveries and grouped
                // by delivery, line and location branch.
                lacommande.CommandText += "where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom and l.statut <> 0 and l.type = 2 group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale ";
                // Branch 5: outstanding quantities for lines of non-type-2 deliveries in pExp or
                // pPret. QteLivre subtracts the processed quantity for the status:
                // qte_reelle_livre for pExp, qte_reelle_complete for pCom, qte_reelle_prepare
                // otherwise, missing values as 0. Example: 10 units on the line, status pPret, 4
                // prepared gives 6.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) - if (l.statut = @pExp , ifnull(ln.qte_reelle_livre, 0), if (l.statut = @pCom , ifnull(ln.qte_reelle_complete, 0), ifnull(ln.qte_reelle_prepare, 0))) QteLivre, " +
                "if(ln.qte_reelle_prepare is not null and ln.qte_reelle_prepare > 0 and ln.idlocalisation > 0,if(sum(ll.qte_livree) = ln.qte_reelle_prepare,(select loc3.nometagere from localisation as loc3 where loc3.id = ln.idlocalisation),(select group_concat(loc4.Etagere separator ', ') from " +
                "(select group_concat(loc2.nometagere separator ', ') Etagere from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale union all select loc3.nometagere Etagere from localisation as loc3 where loc3.id = ln.idlocalisation) as loc4))," +
                "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, " +
                "l.mode, t.type_transaction, l.idtransaction,0,'','',0,null,0, '' CommandeClient,0,null from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                // livraison_traite is left-joined per delivery, line and branch, so lines with
                // nothing processed appear with null ln values. When a prepared quantity above 0
                // and a location are recorded, Loc is that shelf alone if the whole line was
                // prepared, else the stock shelf list combined with that shelf.
                lacommande.CommandText += "left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac and ln.idsuccursale = loc.idsuccursale join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                // A line stays when nothing is processed for it, when a pPret line has less
                // prepared than delivered in that branch, when a pExp line has nothing shipped, or
                // when shipped or completed quantities are positive but below the total. Example:
                // pExp, 5 units, 5 shipped, nothing completed is dropped; with 3 shipped it stays
                // with QteLivre 2.
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur where (l.statut = @pExp or l.statut = @pPret) and l.type <> 2 and (ln.idlivraison is null or (ln.qte_reelle_prepare < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale) and l.statut = @pPret) or (ln.qte_reelle_livre = 0 and l.statut = @pExp) or (ln.qte_reelle_livre > 0 and ln.qte_reelle_livre < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale)) or (ln.qte_reelle_complete = 0 and l.statut = @pCom) or (ln.qte_reelle_complete > 0 and ln.qte_reelle_complete < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale))) ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(l.date) >= date(@date) ";
                // Same grouping as the other detail branches, so the sum and the processed
                // quantities refer to one line in one branch.
                lacommande.CommandText += "group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale ";
                // Branch 6: outstanding quantities for lines of type-2 deliveries, computed as in
                // branch 5 but with the occurrence date and delivery mode.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) - if (l.statut = @pExp , ifnull(ln.qte_reelle_livre, 0), if (l.statut = @pCom , ifnull(ln.qte_reelle_complete, 0), ifnull(ln.qte_reelle_prepare, 0))) QteLivre, " +
                "if(ln.qte_reelle_prepare is not null and ln.qte_reelle_prepare > 0 and ln.idlocalisation > 0,if(sum(ll.qte_livree) = ln.qte_reelle_prepare,(select loc3.nometagere from localisation as loc3 where loc3.id = ln.idlocalisation),(select group_concat(loc4.Etagere separator ', ') from " +
                "(select group_concat(loc2.nometagere separator ', ') Etagere from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale union all select loc3.nometagere Etagere from localisation as loc3 where loc3.id = ln.idlocalisation) as loc4))," +
                "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison , occ.date, l.type, " +
                "occ.modelivraison, t.type_transaction, l.idtransaction,0,'','',0,null,0, '' CommandeClient,0,null from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0)
                    lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                lacommande.CommandText += "left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac and ln.idsuccursale = loc.idsuccursale join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                // The occurrence join is last again so the date filter that follows attaches to it
                // and tests occ.date.
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(occ.date) >= date(@date) ";
                // Closes branch 6 and sorts the whole union. ORDER BY uses aliases from the first
                // branch (dateLiv, idLiv, Ligne): newest deliveries first, and each header, whose
                // Ligne is 0, sorts before that delivery's detail rows with higher line numbers.
                lacommande.CommandText += " where (l.statut = @pExp or l.statut = @pPret) and l.type = 2 and (ln.idlivraison is null or (ln.qte_reelle_prepare < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale) and l.statut = @pPret) or (ln.qte_reelle_livre = 0 and l.statut = @pExp) or (ln.qte_reelle_livre > 0 and ln.qte_reelle_livre < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale)) or (ln.qte_reelle_complete = 0 and l.statut = @pCom) or (ln.qte_reelle_complete > 0 and ln.qte_reelle_complete < (select sum(ll.qte_livree) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc.idsuccursale = ln.idsuccursale))) group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale order by dateLiv desc, idLiv, Ligne;";

                lacommande.Connection.Open();
                MySqlDataReader dr = lacommande.ExecuteReader();
                // Every row is read by position, so each branch must keep the same count and
                // meaning of columns. Positions 11 and 19 may be null and are replaced by ''
                // before the constructor call.
                while (dr.Read())
                {
                    string lste = string.Empty;
                    if (!dr.IsDBNull(11)) lste = dr.GetString(11);
                    string mode = string.Empty;
                    if (!dr.IsDBNull(19)) mode = dr.GetString(19);
                    // Position 14 is cast to Type (0 header, 1 detail), 25 to TypeLivraison and 27
                    // to TypeTransaction. The constructor runs its date and pickup adjustments
                    // before the object initializer sets NumeroClient and LivreA.
                    VmLivraisonNonSorti llns = new VmLivraisonNonSorti(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetDateTime(3), dr.GetString(4), dr.GetString(5), dr.GetInt32(6),
                        dr.GetString(7), dr.GetString(8), dr.GetString(9), dr.GetDecimal(10), lste, dr.GetString(12), dr.GetString(13), (Type)dr.GetInt16(14),
                        dr.GetInt32(15), dr.GetString(16), dr.GetInt32(17), dr.GetInt32(18), mode, dr.GetInt32(20), dr.GetString(21), dr.GetString(22), dr.GetInt32(23), dr.GetDateTime(24),
                        (TypeLivraison)dr.GetInt16(25), dr.GetInt32(26), (TypeTransaction)dr.GetInt32(27), dr.GetInt32(28))
                    {
                        NumeroClient = dr.GetString(29),
                        LivreA = dr.GetString(30)
                    };
                    // Ship-to is two expedie_a values joined by a space, so with both empty it is
                    // " ", which counts as whitespace and brings in the customer address. On
                    // detail rows both positions hold '' and LivreA stays ''.
                    if (string.IsNullOrWhiteSpace(llns.LivreA)) llns.LivreA = dr.GetString(31);
                    llns.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(32);
                    // Only headers parse the notification column; detail rows leave
                    // DateSuiviLivraison null and the flag false.
                    if(llns.TypeRequete == Type.entete)
                    {
                        if (!dr.IsDBNull(33))
                        {
                            // The column holds either 1 or a date. Converting 1 to Int16 succeeds
                            // and sets the flag; a date cannot be converted to a number, so the
                            // catch stores it as DateSuiviLivraison and the flag stays false.
                            object value = dr.GetValue(33);
                            try
                            {
                                llns.ExisteParNumReferenceEtTypeNotif = Convert.ToBoolean(Convert.ToInt16(value));
                            }
                            catch
                            {
                                llns.DateSuiviLivraison = Convert.ToDateTime(value);
                            }
                        }
                        else
                        {
                            // Null means neither a livraisonModifier nor a suiviLivraison
                            // notification exists for this delivery number.
                            llns.DateSuiviLivraison = null;
                            llns.ExisteParNumReferenceEtTypeNotif = false;
                        }
                    }
                    // imprime is read as a 16-bit integer; any nonzero value means true.
                    llns.Imprime = Convert.ToBoolean(dr.GetInt16(34));
                    llns.CommandeClient = dr.GetString(35);
                    llns.IdSuccursaleDepart = dr.GetInt32(36);
                    if (!dr.IsDBNull(37)) llns.FactureTransaction = dr.GetString(37); else llns.FactureTransaction = string.Empty;
                    lstLivreNonSorti.Add(llns);
                }
                // Closes the connection and clears the parameters before returning. An empty
                // result gives an empty list, not null.
                lacommande.Connection.Close();
                lacommande.Parameters.Clear();
                return lstLivreNonSorti;
            }
        }

        /// <summary>
        /// Lists deliveries with something not delivered: headers whose livraison_traite rows
        /// return more than 0 in total or whose status is pCom, and lines with a returned quantity
        /// or status pCom. enAtt, annule, reporte, comp, exp and 0 are excluded. QteNonLivre sits
        /// at position 29 and QteRestanteALivrer at 34, so later indexes differ from
        /// GetLstLivraisonNonSorti.
        /// </summary>
        public static List<VmLivraisonNonSorti> GetLstLivraisonNonSortiNonLivre(DateTime? aPartireDe, int idSucc, List<DateTime> lstDates)
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand lacommande = maconnexion.MySqlCommande;
                List<VmLivraisonNonSorti> lstLivreNonSorti = new List<VmLivraisonNonSorti>();
                if (idSucc > 0) lacommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                lacommande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 1).Id;
                lacommande.Parameters.Add("@reporte", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 6).Id;
                lacommande.Parameters.Add("@annule", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 5).Id;
                lacommande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 4).Id;
                lacommande.Parameters.Add("@pExp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 7).Id;
                lacommande.Parameters.Add("@pPret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 8).Id;
                lacommande.Parameters.Add("@pCom", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 10).Id;
                lacommande.Parameters.Add("@pret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 3).Id;
                // @comp, the status with Numero 9, is bound only in this method and excluded from
                // every branch.
                lacommande.Parameters.Add("@comp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 9).Id;
                lacommande.Parameters.Add("@fsDefault", MySqlDbType.Int16).Value = 0;
                lacommande.Parameters.Add("@fsAdditionnelle", MySqlDbType.Int16).Value = 1;
                lacommande.Parameters.Add("@livModifie", MySqlDbType.Int16).Value = (int)TypeNotification.livraisonModifier;
                lacommande.Parameters.Add("@suiviLivraison", MySqlDbType.Int16).Value = (int)TypeNotification.suiviLivraison;
                if (aPartireDe.HasValue) lacommande.Parameters.Add("@date", MySqlDbType.Date).Value = aPartireDe.Value.Date;
                aPartireDe = null;
                // Headers carry a fixed QteNonLivre of 1 and QteRestanteALivrer of 0, so the
                // reader's quantity fallback never changes them.
                lacommande.CommandText = "select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsDefault), " +
                    "l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction, 1 QteNonLivre," +
                    "c.numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),if(l.idoccurence > 0,(select ass.type from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id where occ.id = l.idoccurence),0),0 QteRestanteALivrer," +
                    "if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)), l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale,t.facture " +
                    "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons ";
                if (idSucc > 0)
                    lacommande.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                lacommande.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";
                // The subquery sums qte_retourne over all livraison_traite rows of the delivery;
                // with no rows the sum is null and fails the > 0 test, so such a delivery appears
                // only when its status is pCom.
                lacommande.CommandText += "join usager as u on u.id = t.idusager_vendeur where ((select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0 or l.statut = @pCom) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.statut <> @comp and l.statut <> @exp and l.type <> 2 ";
                // Same date list construction as in GetLstLivraisonNonSorti, comparing
                // date(l.date) with each listed day.
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(l.date) >= date(@date) ";
                lacommande.CommandText += "group by l.idlivraisons ";
                // Headers of type-2 deliveries, with type 1 suppliers, the occurrence date and
                // delivery mode, and the assignation type from the joined record.
                lacommande.CommandText += "union all select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsAdditionnelle), " +
                    "l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction, 1 QteNonLivre," +
                    "c.numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),ass.type,0 QteRestanteALivrer," +
                    "if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)), l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale,t.facture " +
                                    "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons ";
                if (idSucc > 0)
                    lacommande.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                lacommande.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";
                // The date list that follows attaches to the installationassignation join's ON
                // condition and tests occ.date.
                lacommande.CommandText += "join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison join installationassignation as ass on ass.id = occ.idassignation ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(occ.date) >= date(@date) ";
                lacommande.CommandText += "where ((select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0 or l.statut = @pCom) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.statut <> @comp and l.statut <> @exp and l.type = 2 group by l.idlivraisons ";
                // Detail lines: QteNonLivre is qte_retourne when not null, otherwise the line
                // total less completed quantity; QteRestanteALivrer is always the total less
                // completed. Loc is the single shelf recorded on livraison_traite when it has one,
                // else the shelf list of the line's locations in that branch.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                "if(ln.idlivraison is not null and ln.idlocalisation > 0,(select loc2.nometagere from localisation as loc2 where loc2.id = ln.idlocalisation),(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, " +
                "'0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction, ifnull(ln.qte_retourne,sum(ll.qte_livree) - ifnull(ln.qte_reelle_complete,0)) QteNonLivre,0,'','',0,sum(ll.qte_livree) - ifnull(ln.qte_reelle_complete,0) QteRestanteALivrer,null,0, '' CommandeClient,0,null from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0) lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                // Lines pass on a returned quantity above 0 or status pCom. pExp, pPret, pret and
                // pCom are not excluded here, unlike the full detail branches of the other list
                // method.
                lacommande.CommandText += "left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac and ln.idsuccursale = loc.idsuccursale join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur where (ifnull(ln.qte_retourne,0) > 0 or l.statut = @pCom) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @comp and l.statut <> @exp /*and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom*/ and l.statut <> 0 and l.type <> 2 ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(l.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(l.date) >= date(@date) ";
                lacommande.CommandText += "group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale ";
                // Same detail rows for type-2 deliveries, with the occurrence date and delivery
                // mode.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                "if(ln.idlivraison is not null and ln.idlocalisation > 0,(select loc2.nometagere from localisation as loc2 where loc2.id = ln.idlocalisation),(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison , occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction, ifnull(ln.qte_retourne,sum(ll.qte_livree) - ifnull(ln.qte_reelle_complete,0)) QteNonLivre,0,'','',0,sum(ll.qte_livree) - ifnull(ln.qte_reelle_complete,0) QteRestanteALivrer,null,0, '' CommandeClient,0,null " +
                "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";
                if (Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord) lacommande.CommandText += "and c.aucune_incidence <> 1 ";
                lacommande.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation ";
                if (idSucc > 0) lacommande.CommandText += "and loc.idsuccursale = @idSucc ";
                lacommande.CommandText += "left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac and ln.idsuccursale = loc.idsuccursale join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison ";
                if (lstDates != null && lstDates.Count > 0)
                {
                    lacommande.CommandText += "and (";
                    bool premier = true;
                    foreach (DateTime item in lstDates)
                    {
                        if (premier)
                        {
                            lacommande.CommandText += string.Format("date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                            premier = false;
                        }
                        else lacommande.CommandText += string.Format("or date(occ.date) = '{0}' ", item.ToString("yyyy-MM-dd"));
                    }
                    lacommande.CommandText += ") ";
                }
                else if (aPartireDe.HasValue) lacommande.CommandText += "and date(occ.date) >= date(@date) ";
                // Where clause for type-2 detail lines, grouped by delivery, line and location
                // branch like branch 3.
                lacommande.CommandText += "where (ifnull(ln.qte_retourne,0) > 0 or l.statut = @pCom) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @comp and l.statut <> @exp /*and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom*/ and l.statut <> 0 and l.type = 2 group by l.idlivraisons, ll.iddetail_transac, loc.idsuccursale ";
                // The sort is appended after the last branch and uses the first branch's aliases,
                // giving newest deliveries first and headers (Ligne 0) before their lines.
                lacommande.CommandText += " order by dateLiv desc, idLiv, Ligne;";

                lacommande.Connection.Open();
                MySqlDataReader dr = lacommande.ExecuteReader();
                while (dr.Read())
                {
                    string lste = string.Empty;
                    if (!dr.IsDBNull(11)) lste = dr.GetString(11);
                    string mode = string.Empty;
                    if (!dr.IsDBNull(19)) mode = dr.GetString(19);
                    VmLivraisonNonSorti llns = new VmLivraisonNonSorti(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetDateTime(3), dr.GetString(4), dr.GetString(5), dr.GetInt32(6),
                        dr.GetString(7), dr.GetString(8), dr.GetString(9), dr.GetDecimal(10), lste, dr.GetString(12), dr.GetString(13), (Type)dr.GetInt16(14), dr.GetInt32(15), dr.GetString(16), dr.GetInt32(17), dr.GetInt32(18), mode, dr.GetInt32(20), dr.GetString(21), dr.GetString(22), dr.GetInt32(23), dr.GetDateTime(24),
                        (TypeLivraison)dr.GetInt16(25), dr.GetInt32(26), (TypeTransaction)dr.GetInt32(27), dr.GetInt32(28))
                    {
                        QteNonLivre = dr.GetDecimal(29),
                        NumeroClient = dr.GetString(30),
                        LivreA = dr.GetString(31)
                    };
                    if (string.IsNullOrWhiteSpace(llns.LivreA)) llns.LivreA = dr.GetString(32);
                    llns.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(33);
                    // For a line whose returned quantity is 0 but which still has a rest to
                    // deliver, the rest is shown. Example: 8 units, qte_retourne 0, 3 completed
                    // gives QteNonLivre 0 and rest 5, so QteNonLivre becomes 5. With qte_retourne
                    // null the SQL already gives 5.
                    decimal Qtelivree = dr.GetDecimal(34);
                    if (Qtelivree > 0 && llns.QteNonLivre == 0) llns.QteNonLivre = Qtelivree;
                    // Same notification parsing as in GetLstLivraisonNonSorti, read from position
                    // 35 because of the two extra quantity columns.
                    if (llns.TypeRequete == Type.entete)
                    {
                        if (!dr.IsDBNull(35))
                        {
                            object value = dr.GetValue(35);
                            try
                            {
                                llns.ExisteParNumReferenceEtTypeNotif = Convert.ToBoolean(Convert.ToInt16(value));
                            }
                            catch
                            {
                                llns.DateSuiviLivraison = Convert.ToDateTime(value);
                            }
                        }
                        else
                        {
                            llns.DateSuiviLivraison = null;
                            llns.ExisteParNumReferenceEtTypeNotif = false;
                        }
                    }
                    llns.Imprime = Convert.ToBoolean(dr.GetInt16(36));
                    llns.CommandeClient = dr.GetString(37);
                    llns.IdSuccursaleDepart = dr.GetInt32(38);
                    // t.facture sits at position 39 here; null, which every detail row has,
                    // becomes ''.
                    if (!dr.IsDBNull(39)) llns.FactureTransaction = dr.GetString(39); else llns.FactureTransaction = string.Empty;
                    lstLivreNonSorti.Add(llns);
                }
                lacommande.Connection.Close();
                lacommande.Parameters.Clear();
                return lstLivreNonSorti;
            }
        }

        /// <summary>
        /// Searches by text: l.numero must equal numLiv, while t.reference and t.commande_client
        /// are compared with LIKE, so % and _ in numLiv act as wildcards there. No date or branch
        /// filter applies. The rows have the same header/detail shape with a shorter tail: no
        /// customer number and no invoice column.
        /// </summary>
        public static List<VmLivraisonNonSorti> GetLivraison(string numLiv)
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand lacommande = maconnexion.MySqlCommande;
                List<VmLivraisonNonSorti> lstLivreNonSorti = new List<VmLivraisonNonSorti>();
                lacommande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 1).Id;
                lacommande.Parameters.Add("@reporte", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 6).Id;
                lacommande.Parameters.Add("@annule", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 5).Id;
                lacommande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 4).Id;
                lacommande.Parameters.Add("@pExp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 7).Id;
                lacommande.Parameters.Add("@pPret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 8).Id;
                lacommande.Parameters.Add("@pCom", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 10).Id;
                lacommande.Parameters.Add("@pret", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(ty => ty.Numero == 3).Id;
                lacommande.Parameters.Add("@livModifie", MySqlDbType.Int16).Value = (int)TypeNotification.livraisonModifier;
                lacommande.Parameters.Add("@suiviLivraison", MySqlDbType.Int16).Value = (int)TypeNotification.suiviLivraison;
                lacommande.Parameters.Add("@liv", MySqlDbType.String).Value = numLiv;
                // Headers here exclude only enAtt, annule, reporte and 0, so deliveries in pCom,
                // exp and other states are still found. The supplier is the delivery's single
                // service supplier (l.idfourn_service), not the list of linked suppliers.
                lacommande.CommandText = "select l.idlivraisons idLiv, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0, '', '', '', 0, '', '', '', 0 TypeLigne, " +
                    "t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type," +
                    "l.mode, t.type_transaction, l.idtransaction,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),if(l.idoccurence > 0,(select ass.type from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id where occ.id = l.idoccurence),0),if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)),l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale " +
                    "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join usager as u on u.id = t.idusager_vendeur join client_s as c on c.idclient = t.idclient where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type <> 2 group by l.idlivraisons ";
                // Type-2 headers take their supplier from the occurrence's idfournservice instead
                // of the delivery's.
                lacommande.CommandText += "union all select l.idlivraisons idLiv, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0, '', '', '', 0, '', '', '', 0 TypeLigne, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, occ.date, l.type, occ.modelivraison, " +
                    "t.type_transaction, l.idtransaction,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),ass.type,if((select id from notification where numeroreference = l.numero and type = @livModifie limit 1) is not null,1, (select date from notification where numeroreference = l.numero and type = @suiviLivraison order by id desc limit 1)),l.imprime, ifnull(t.commande_client,'') CommandeClient,l.idsuccursale from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join typeentite as ty on ty.id = l.statut join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison join installationassignation as ass on ass.id = occ.idassignation left join fournisseur_s as fs on fs.idfournisseur = occ.idfournservice join client_s as c on c.idclient = t.idclient where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type = 2 group by l.idlivraisons ";
                // Full detail rows: location joins are left joins, so a line without a stock
                // location still appears under its transaction's branch, and Loc lists shelves
                // from every branch. Grouping is by delivery and line only, giving one row per
                // line.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                    "(select group_concat(loc.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail) Loc, s.nom, um.CodeFr, 1 TypeLigne, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, " +
                    "l.mode, t.type_transaction, l.idtransaction,'','',0,null,0, '' CommandeClient,0 " +
                    "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom and l.statut <> 0 and l.type <> 2 group by l.idlivraisons, ll.iddetail_transac ";
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) QteLivre, " +
                    "(select group_concat(loc.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail) Loc, s.nom, um.CodeFr, 1 TypeLigne, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison , occ.date, l.type, occ.modelivraison, " +
                    "t.type_transaction, l.idtransaction,'','',0,null,0, '' CommandeClient,0 " +
                    "from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> @exp and l.statut <> @pExp and l.statut <> @pPret and l.statut <> @pret and l.statut <> @pCom and l.statut <> 0 and l.type = 2 group by l.idlivraisons, ll.iddetail_transac ";
                // Partial detail rows accept pCom along with pExp and pPret, and livraison_traite
                // is matched by delivery and line with no branch condition.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) - if (l.statut = @pExp , ifnull(ln.qte_reelle_livre, 0), if (l.statut = @pCom , ifnull(ln.qte_reelle_complete, 0), ifnull(ln.qte_reelle_prepare, 0))) QteLivre," +
                    "if(ln.qte_reelle_prepare is not null and ln.qte_reelle_prepare > 0 and ln.idlocalisation > 0,if(sum(ll.qte_livree) = ln.qte_reelle_prepare,(select loc3.nometagere from localisation as loc3 where loc3.id = ln.idlocalisation),(select group_concat(loc4.Etagere separator ', ') from " +
                    "(select group_concat(loc2.nometagere separator ', ') Etagere from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale union all select loc3.nometagere Etagere from localisation as loc3 where loc3.id = ln.idlocalisation) as loc4))," +
                    "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1 TypeLigne, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, " +
                    "l.mode, t.type_transaction, l.idtransaction,'','',0,null,0, '' CommandeClient,0 from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and (l.statut = @pExp or l.statut = @pPret or l.statut = @pCom) and l.type <> 2 and (ln.idlivraison is null or ln.qte_reelle_prepare < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail) or (ln.qte_reelle_livre > 0 and ln.qte_reelle_livre < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail)) or (ln.qte_reelle_complete = 0 and l.statut = @pCom) or (ln.qte_reelle_complete > 0 and ln.qte_reelle_complete < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail))) group by l.idlivraisons, ll.iddetail_transac ";
                // The final ORDER BY uses TypeLigne (0 header, 1 detail) instead of the line
                // number, so each header precedes its lines, while lines of one delivery get no
                // defined order among themselves.
                lacommande.CommandText += "union all select l.idlivraisons, l.numero, ifnull(fs.nom_affichage, ''), l.date dateLiv, ty.descriptionfr, ty.descriptionan, dtl.ligne, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) - if (l.statut = @pExp , ifnull(ln.qte_reelle_livre, 0), if (l.statut = @pCom , ifnull(ln.qte_reelle_complete, 0), ifnull(ln.qte_reelle_prepare, 0))) QteLivre, " +
                    "if(ln.qte_reelle_prepare is not null and ln.qte_reelle_prepare > 0 and ln.idlocalisation > 0,if(sum(ll.qte_livree) = ln.qte_reelle_prepare,(select loc3.nometagere from localisation as loc3 where loc3.id = ln.idlocalisation),(select group_concat(loc4.Etagere separator ', ') from " +
                    "(select group_concat(loc2.nometagere separator ', ') Etagere from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale union all select loc3.nometagere Etagere from localisation as loc3 where loc3.id = ln.idlocalisation) as loc4))," +
                    "(select group_concat(loc2.nometagere separator ', ') from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail and loc2.idsuccursale = loc.idsuccursale)) Loc, s.nom, um.CodeFr, 1 TypeLigne, s.numero, '', 0, 0, '', ty.numero, '', concat(u.prenom, ' ', u.nom), l.idoccurence_livraison , occ.date, l.type, " +
                    "occ.modelivraison, t.type_transaction, l.idtransaction,'','',0,null,0, '' CommandeClient,0 from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join livraison_traite as ln on ln.idlivraison = l.idlivraisons and ln.idlignetransaction = ll.iddetail_transac join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 join unite_vente as um on um.id = p.unitemesureproduit join transactions as t on t.idtransactions = l.idtransaction left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation join succursale as s on s.numero = ifnull(loc.idsuccursale, t.idsuccursale) left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison where (l.numero = @liv or t.reference like @liv or t.commande_client like @liv) and (l.statut = @pExp or l.statut = @pPret or l.statut = @pCom) and l.type = 2 and (ln.idlivraison is null or ln.qte_reelle_prepare < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail) or (ln.qte_reelle_livre > 0 and ln.qte_reelle_livre < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail)) or (ln.qte_reelle_complete = 0 and l.statut = @pCom) or (ln.qte_reelle_complete > 0 and ln.qte_reelle_complete < (select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = l.idlivraisons and ll.iddetail_transac = dtl.idtransactions_detail))) group by l.idlivraisons, ll.iddetail_transac order by dateLiv desc, idLiv, TypeLigne;";

                lacommande.Connection.Open();
                MySqlDataReader dr = lacommande.ExecuteReader();
                while (dr.Read())
                {
                    string lste = string.Empty;
                    if (!dr.IsDBNull(11)) lste = dr.GetString(11);
                    string mode = string.Empty;
                    if (!dr.IsDBNull(19)) mode = dr.GetString(19);
                    // Positions 0 to 28 match the list methods; the object initializer then reads
                    // LivreA from position 29.
                    VmLivraisonNonSorti llns = new VmLivraisonNonSorti(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetDateTime(3), dr.GetString(4), dr.GetString(5), dr.GetInt32(6),
                        dr.GetString(7), dr.GetString(8), dr.GetString(9), dr.GetDecimal(10), lste, dr.GetString(12), dr.GetString(13), (Type)dr.GetInt16(14), dr.GetInt32(15), dr.GetString(16), dr.GetInt32(17), dr.GetInt32(18), mode, dr.GetInt32(20), dr.GetString(21), dr.GetString(22), dr.GetInt32(23), dr.GetDateTime(24),
                        (TypeLivraison)dr.GetInt16(25), dr.GetInt32(26), (TypeTransaction)dr.GetInt32(27), dr.GetInt32(28))
                    {
                        LivreA = dr.GetString(29)
                    };
                    // Position 30 is the customer address used when the ship-to text is blank or a
                    // single space.
                    if (string.IsNullOrWhiteSpace(llns.LivreA)) llns.LivreA = dr.GetString(30);
                    // Schedule type is at 31, the notification value at 32, the printed flag at
                    // 33, the customer order at 34 and the delivery branch at 35; NumeroClient and
                    // FactureTransaction stay null.
                    llns.TypeHoraire = (InstallationAssignation.Type)dr.GetInt16(31);
                    if (llns.TypeRequete == Type.entete)
                    {
                        if (!dr.IsDBNull(32))
                        {
                            object value = dr.GetValue(32);
                            try
                            {
                                llns.ExisteParNumReferenceEtTypeNotif = Convert.ToBoolean(Convert.ToInt16(value));
                            }
                            catch
                            {
                                llns.DateSuiviLivraison = Convert.ToDateTime(value);
                            }
                        }
                        else
                        {
                            llns.DateSuiviLivraison = null;
                            llns.ExisteParNumReferenceEtTypeNotif = false;
                        }
                    }
                    llns.Imprime = Convert.ToBoolean(dr.GetInt16(33));
                    llns.CommandeClient = dr.GetString(34);
                    llns.IdSuccursaleDepart = dr.GetInt32(35);
                    lstLivreNonSorti.Add(llns);
                }
                lacommande.Connection.Close();
                lacommande.Parameters.Clear();
                return lstLivreNonSorti;
            }
        }

        /// <summary>
        /// Returns true when any transaction reference or customer order, or any delivery number,
        /// matches numLiv with LIKE; only HasRows is tested and no row is read. database and
        /// address go unchanged to the Connexion constructor.
        /// </summary>
        public static bool CommandeClientOuLivraisonOuTransactionExiste(string numLiv, string database = null, string address = null)
        {
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand lacommande = maconnexion.MySqlCommande;
                lacommande.Parameters.Add("@num", MySqlDbType.String).Value = numLiv;
                // Both tables are queried in one UNION ALL so a single HasRows check covers the
                // three columns; '%' in numLiv matches any row that has a value.
                lacommande.CommandText = "select t.idtransactions Id from transactions as t where t.reference like @num or t.commande_client like @num union all select l.idlivraisons Id from livraisons as l where l.numero like @num;";
                lacommande.Connection.Open();
                MySqlDataReader dr = lacommande.ExecuteReader();
                bool retour = false;
                if (dr.HasRows)
                {
                    retour = true;
                }
                lacommande.Connection.Close();
                lacommande.Parameters.Clear();
                return retour;
            }
        }

        #endregion

        #region Enum
        /// <summary>
        /// Row kind cast from result position 14 (aliased TypeLigne in GetLivraison): entete is 0
        /// and marks headers, detail is 1 and marks line rows; the readers' casts rely on these two
        /// values.
        /// </summary>
        public enum Type
        {
            entete,
            detail
        }

        #endregion
    }
}
