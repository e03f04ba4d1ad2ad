/*
 * Holds one row of a delivery grid, which is either a header row for a transaction line or a
 * detail row for one delivery of that line from a stock location or a work order. The static
 * loaders run one UNION ALL query that returns header and detail rows together, sorted so that
 * each line's rows stay grouped, and build one object per row through the 19-argument constructor.
 * The Notes and Pieces setters and both constructors keep VirtualNotes as the combined display
 * text of those two values. Two update methods write notes and pieces back, one to
 * livraisons_localisation for stock-location rows and one to livraisons_bon_de_travail for
 * work-order rows. Each loader has a self-contained form that opens its own connection and a form
 * that runs on a command the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Rows built by the loaders use TypeDeLigne for header (Type 0) versus detail (Type 1) and
    /// LivraisonVentile for the source block (Ventile 0, 1 or 2). IdLigneTransaction and IdLocStock
    /// together tell which table a detail row came from.
    /// </summary>
    public class VmLivraison
    {
        /// <summary>
        /// On header rows and stock-location rows this is
        /// transactions_detail.idtransactions_detail. On work-order rows (IdLocStock -1) it is
        /// livraisons_bon_de_travail.idlivraisons_bon_de_travail instead, and
        /// UpdateNoteEtPiecePourBonDeTravail uses it as that table's key.
        /// </summary>
        public int IdLigneTransaction { get; set; }
        /// <summary>
        /// Set to 0 on header rows and to -1 on work-order rows. Otherwise it holds
        /// ll.idlocalisation_stock, which UpdateNoteEtPiece uses as part of its WHERE key.
        /// </summary>
        public int IdLocStock { get; set; }
        /// <summary>
        /// Comes from loc.idsuccursale on stock-location rows. Header and work-order rows get the
        /// literal 0, as does a location without a branch.
        /// </summary>
        public int Succursale { get; set; }
        /// <summary>
        /// Holds dtl.idfournisseur, or 0 when that is null. Work-order rows always carry 0.
        /// </summary>
        public int IdFournisseur { get; set; }
        public int IdProjet { get; set; }

        /// <summary>
        /// The loaders set this after construction from column 19. The 20-argument constructor also
        /// takes it. The query turns a null value into 0.
        /// </summary>
        public int IdTransactionEnsemble { get; set; }

        /// <summary>
        /// The numeric form of Ligne, parsed in the constructor. It stays 0 when Ligne does not
        /// parse as an Int32.
        /// </summary>
        public int LigneTransaction { get; set; }

        /// <summary>
        /// The loaders fill this with dtl.ligne converted to a string. The same value is sorted
        /// first in every query, so all rows of one transaction line are adjacent.
        /// </summary>
        public string Ligne { get; set; }

        /// <summary>
        /// On header rows this is the stock number when it compares greater than 1, otherwise the
        /// product number, and '' when both are null. Stock-location detail rows leave it empty,
        /// and work-order rows use their own product number.
        /// </summary>
        public string Produit { get; set; }

        public string Description { get; set; }

        public string Localisation { get; set; }

        public string FournService { get; set; }

        /// <summary>
        /// The delivery number l.numero on detail rows. Header rows always carry ''.
        /// </summary>
        public string Livraison { get; set; }

        /// <summary>
        /// Derived text, never loaded directly. With pieces "A" and notes "B" it becomes "A | B".
        /// With only one of them set, it is that one alone. With neither, it is string.Empty.
        /// </summary>
        public string VirtualNotes { get; set; }

        public string UM { get; set; }

        /// <summary>
        /// The ordered quantity. It is qte_vendue on header rows and the work-order quantity on
        /// work-order rows. Stock-location detail rows and work-order header rows get 0.
        /// </summary>
        public decimal? QteComm { get; set; }

        /// <summary>
        /// On transaction-wide header rows this is qte_expedie. On per-delivery header rows it is
        /// the sum of ll.qte_livree for that delivery. On detail rows it is the amount of that
        /// single delivery row.
        /// </summary>
        public decimal? QteExp { get; set; }

        /// <summary>
        /// Starts equal to QteMaxALiv, because both constructors copy the same qteASuivre argument
        /// into the two properties.
        /// </summary>
        public decimal? QteALiv { get; set; }

        /// <summary>
        /// The remaining quantity as loaded. On header rows it is qte_vendue minus qte_expedie, so
        /// 10 sold and 4 shipped gives 6. On work-order rows it is the ordered quantity minus the
        /// sum over every delivery of that work-order line.
        /// </summary>
        public decimal? QteMaxALiv { get; set; }

        public decimal Prix { get; set; }

        public decimal Escompte { get; set; }

        /// <summary>
        /// Header rows get the literal '0001-01-01', which reads back as DateTime.MinValue's date.
        /// Detail rows carry l.date.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The query's Type column is cast straight into this enum, so 0 must stay entete and 1
        /// must stay detail.
        /// </summary>
        public TypeLigne TypeDeLigne { get; set; }

        /// <summary>
        /// The query's Ventile column is cast straight into this enum. The value 0 marks
        /// transaction-line and stock-location rows, 1 marks installation work orders and 2 marks
        /// control work orders.
        /// </summary>
        public Detaille LivraisonVentile { get; set; }

        public bool Selectionne { get; set; }

        public bool ImpossibleALivrer { get; set; }

        public bool ValeurModifie { get; set; }

        public bool ReserveEnCommande { get; set; }

        public bool ReserveAutreSuccursale { get; set; }

        public bool InventaireEnMain { get; set; }

        /// <summary>
        /// This is a public field initialised to false, not an auto-property like the members
        /// around it.
        /// </summary>
        public bool OutilConception = false;

        /// <summary>
        /// The backing store for Notes. Both update methods read and overwrite it directly, which
        /// bypasses the setter and so leaves VirtualNotes as it was.
        /// </summary>
        private string notes;
        /// <summary>
        /// Every assignment recomputes VirtualNotes from the new notes and the current pieces. The
        /// order in which Notes and Pieces are set therefore does not change the final text.
        /// </summary>
        public string Notes
        {
            get { return notes; }
            set
            {
                this.notes = value;

                // Whitespace-only text counts as absent here. Notes "  " with pieces "A" gives
                // "A", not "A |   ".
                if (!string.IsNullOrWhiteSpace(this.notes) && !string.IsNullOrWhiteSpace(this.pieces))
                    this.VirtualNotes = this.pieces + " | " + this.notes;
                else if (!string.IsNullOrWhiteSpace(this.notes))
                    this.VirtualNotes = this.notes;
                else if (!string.IsNullOrWhiteSpace(this.pieces))
                    this.VirtualNotes = this.pieces;
                else
                    this.VirtualNotes = string.Empty;
            }
        }

        /// <summary>
        /// The backing store for Pieces. It is read directly by both update methods and by the
        /// Notes setter.
        /// </summary>
        private string pieces;
        /// <summary>
        /// Mirrors the Notes setter with the same four-way rule, so whichever of the two is
        /// assigned last still produces the pieces-first combination.
        /// </summary>
        public string Pieces
        {
            get { return pieces; }
            set
            {
                this.pieces = value;

                if (!string.IsNullOrWhiteSpace(this.notes) && !string.IsNullOrWhiteSpace(this.pieces))
                    this.VirtualNotes = this.pieces + " | " + this.notes;
                else if (!string.IsNullOrWhiteSpace(this.notes))
                    this.VirtualNotes = this.notes;
                else if (!string.IsNullOrWhiteSpace(this.pieces))
                    this.VirtualNotes = this.pieces;
                else
                    this.VirtualNotes = string.Empty;
            }
        }

        /// <summary>
        /// Holds raw text exactly as assigned. Nothing in this class parses or validates it.
        /// </summary>
        public string QteSaisieNouvelle { get; set; }

        /// <summary>
        /// Returns the quantity and unit only on header rows without a breakdown (Ventile 0) or on
        /// detail rows with one (Ventile 1 or 2). A work-order header therefore shows nothing while
        /// its work-order detail rows show their own ordered quantity. A stock-location header
        /// shows qte_vendue, and its location rows show nothing.
        /// </summary>
        public string QteCommandeString
        {
            get
            {
                // A null QteComm passes the != 0 test, because a lifted comparison of null with 0
                // is true. It is then formatted as 0 followed by UM. A value of exactly 0 yields
                // string.Empty.
                if (this.QteComm != 0 && ((this.TypeDeLigne == TypeLigne.entete && this.LivraisonVentile == Detaille.aucuneVentilation) || (this.TypeDeLigne == TypeLigne.detail && this.LivraisonVentile != Detaille.aucuneVentilation)))
                    return string.Format("{0} {1}", Methodes.DecimalToString(QteComm.HasValue ? QteComm.Value : 0), UM);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds one grid row from the column values in select order. Quantities are nullable so
        /// that a loader can pass through a database NULL without turning it into 0.
        /// </summary>
        public VmLivraison(int idLigneTransac, int idLocStck, string ligne, string prod, string descrip, string liv,
            decimal? qteComm, decimal? qteExp, decimal? qteASuivre, string loc, string fs, string note, DateTime date,
            int succ, TypeLigne type, string piece, int idFourn, string um, Detaille livDetaille)
        {
            this.IdLigneTransaction = idLigneTransac;
            this.IdLocStock = idLocStck;
            this.Ligne = ligne;
            this.Produit = prod;
            this.Description = descrip;
            this.Livraison = liv;
            this.QteComm = qteComm;
            this.QteExp = qteExp;
            // Both the editable quantity and its ceiling start from the same loaded remainder, so
            // a fresh row cannot exceed its maximum until QteALiv is changed.
            this.QteALiv = qteASuivre;
            this.QteMaxALiv = qteASuivre;
            this.Localisation = loc;
            this.FournService = fs;
            // This runs before Pieces is assigned, so VirtualNotes briefly reflects notes alone.
            // The Pieces assignment below recomputes it with both values.
            this.Notes = note;
            this.Date = date;
            this.Succursale = succ;
            this.TypeDeLigne = type;
            this.Pieces = piece;
            this.IdFournisseur = idFourn;
            this.UM = um;
            this.LivraisonVentile = livDetaille;

            // Convert.ToInt32 returns 0 for a null string. It throws on non-numeric or
            // out-of-range text, which the empty catch swallows, leaving LigneTransaction at 0.
            try
            {
                this.LigneTransaction = Convert.ToInt32(ligne);
            }
            catch { }

            // Recomputes VirtualNotes with the same rule the setters already applied. It reads the
            // public properties, which return the backing fields unchanged, so the result is
            // identical.
            if (!string.IsNullOrWhiteSpace(this.Notes) && !string.IsNullOrWhiteSpace(this.Pieces))
                this.VirtualNotes = this.Pieces + " | " + this.Notes;
            else if (!string.IsNullOrWhiteSpace(this.Notes))
                this.VirtualNotes = this.Notes;
            else if (!string.IsNullOrWhiteSpace(this.Pieces))
                this.VirtualNotes = this.Pieces;
            else
                this.VirtualNotes = string.Empty;
        }

        /// <summary>
        /// Identical to the 19-argument constructor except that it also stores the transaction-set
        /// id. The loaders do not use this overload and assign IdTransactionEnsemble afterwards.
        /// </summary>
        public VmLivraison(int idLigneTransac, int idLocStck, string ligne, string prod, string descrip, string liv,
            decimal? qteComm, decimal? qteExp, decimal? qteASuivre, string loc, string fs, string note, DateTime date,
            int succ, TypeLigne type, string piece, int idFourn, string um, Detaille livDetaille, int idtransacEnsemble)
        {
            this.IdLigneTransaction = idLigneTransac;
            this.IdLocStock = idLocStck;
            this.Ligne = ligne;
            this.Produit = prod;
            this.Description = descrip;
            this.Livraison = liv;
            this.QteComm = qteComm;
            this.QteExp = qteExp;
            this.QteALiv = qteASuivre;
            this.QteMaxALiv = qteASuivre;
            this.Localisation = loc;
            this.FournService = fs;
            this.Notes = note;
            this.Date = date;
            this.Succursale = succ;
            this.TypeDeLigne = type;
            this.Pieces = piece;
            this.IdFournisseur = idFourn;
            this.UM = um;
            this.LivraisonVentile = livDetaille;
            this.IdTransactionEnsemble = idtransacEnsemble;

            // As in the other constructor, an unparsable Ligne leaves LigneTransaction at 0
            // instead of failing construction.
            try
            {
                this.LigneTransaction = Convert.ToInt32(ligne);
            }
            catch { }

            if (!string.IsNullOrWhiteSpace(this.Notes) && !string.IsNullOrWhiteSpace(this.Pieces))
                this.VirtualNotes = this.Pieces + " | " + this.Notes;
            else if (!string.IsNullOrWhiteSpace(this.Notes))
                this.VirtualNotes = this.Notes;
            else if (!string.IsNullOrWhiteSpace(this.Pieces))
                this.VirtualNotes = this.Pieces;
            else
                this.VirtualNotes = string.Empty;
        }

        /// <summary>
        /// Leaves every string, including VirtualNotes, at null. VirtualNotes changes only when
        /// Notes or Pieces is assigned.
        /// </summary>
        public VmLivraison() { }

        /// <summary>
        /// Loads every row of a transaction across all its deliveries, building one object per
        /// result row. The rows are ordered by Ligne, then IdLigneTransac, then Type, then delivery
        /// number. A line's header (Type 0) therefore precedes its stock-location deliveries.
        /// Work-order rows sort by their own livraisons_bon_de_travail id within the same Ligne, so
        /// they follow or precede that header depending on the ids.
        /// </summary>
        public static List<VmLivraison> GetLstLivraisonParTransac(int idTransac)
        {
            using (Connexion connec = new Connexion(true))
            {
                var commande = connec.MySqlCommande;

                // The same parameter name is referenced in each of the four WHERE clauses, so one
                // binding serves the whole union. It is cleared after the read so the command can
                // be reused.
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

                // There are four blocks: one header per transactions_detail row of the
                // transaction, one detail row per livraisons_localisation entry, and one detail
                // row per installation or control work-order entry. A work-order remainder
                // subtracts the total over all deliveries. Ordered 10 with deliveries of 3 and 4
                // gives 3 on both rows.
                commande.CommandText = "select IdLigneTransac, IdLocStck, Ligne, Produit, Descrip, Livraison, QteComm, QteExp, QteASuivre," +
                    " Localisation, FS, Note, DateLiv, Succ, Type, Piece, NoFourn, UM, Ventile, IdTransactionEnsemble" +

                    " from(select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison," +
                    " ifnull(dtl.qte_vendue, 0) QteComm, ifnull(dtl.qte_expedie, 0) QteExp," +
                    " ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) QteASuivre," +
                    " '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece," +
                    " ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit" +
                    " left join stock as stck on stck.id = dtl.idstock left join unite_vente as u on u.id = dtl.idunite_mesure" +
                    " where dtl.idtransaction = @idTransac" +

                    " union all select ll.iddetail_transac IdLigneTransac, ll.idlocalisation_stock IdLocStck, dtl.ligne Ligne, '' Produit, ''" +
                    " Descrip, l.numero Livraison, 0 QteComm, ll.qte_livree QteExp, 0 QteASuivre, ifnull(loc.nometagere, '') Localisation," +
                    " ifnull(fs.cle_tri, '') FS, ll.detail_coupe Note," +
                    " l.date DateLiv, ifnull(loc.idsuccursale, 0) Succ, 1 Type, ll.pieces Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                    " left join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                    " left join localisation as loc on loc.id = ls.idlocalisation" +
                    " left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service" +
                    " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idtransaction = @idTransac" +

                    " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(p.numero, '') Produit, insDtl.description Descrip, l.numero Livraison, insDtl.quantite QteComm," +
                    " bdt.quantite QteExp, insDtl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                    " idtransactions_installation_detaille = bdt.idtransactions_installation_detaille ) QteASuivre," +
                    " '' Localisation, '' FS, ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1 Type, ifnull(bdt.pieces, '') Piece," +
                    " 0 NoFourn, ifnull(um.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                    " left join produit as p on p.id = insDtl.idproduit" +
                    " left join unite_vente as um on um.id = insDtl.idunite_mesure" +
                    " where l.idtransaction = @idTransac" +

                    " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(p.numero, '') Produit, insCtrl.description Descrip, l.numero Livraison, insCtrl.quantite QteComm," +
                    " bdt.quantite QteExp, insCtrl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                    " idtransactions_controle_detail = bdt.idtransactions_controle_detail) QteASuivre, '' Localisation, '' FS," +
                    " ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1 Type, ifnull(bdt.pieces, '') Piece, 0 NoFourn, ifnull(um.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_controle_detail as insCtrl on insCtrl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = insCtrl.idlignetransaction" +
                    " left join produit as p on p.id = insCtrl.idproduit" +
                    " left join unite_vente as um on um.id = insCtrl.idunite_mesure" +
                    " where l.idtransaction = @idTransac) x" +
                    " order by Ligne,IdLigneTransac, Type, Livraison;";

                // The connection is opened only after the text and parameter are in place and is
                // closed again below. The command comes from the Connexion instance that the using
                // block disposes.
                commande.Connection.Open();

                // Each column is read by position below, so the order of the select list must
                // match the constructor's argument order.
                var reader = commande.ExecuteReader();

                List<VmLivraison> lstLivraison = new List<VmLivraison>();

                while (reader.Read())
                {
                    // Type and Ventile are read as Int16 and cast to the enums. Ligne is read as
                    // an integer and turned into a string for the Ligne property. The quantities
                    // are read as non-null decimals because every block yields a value for them.
                    var liv = new VmLivraison(reader.GetInt32(0), reader.GetInt32(1), Convert.ToString(reader.GetInt32(2)),
                        reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), reader.GetDecimal(7),
                        reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetDateTime(12),
                        reader.GetInt32(13), (TypeLigne)reader.GetInt16(14), reader.GetString(15), reader.GetInt32(16), reader.GetString(17),
                        (Detaille)reader.GetInt16(18));

                    // The 19-argument constructor has no slot for column 19, so it is assigned
                    // here.
                    liv.IdTransactionEnsemble = reader.GetInt32(19);

                    lstLivraison.Add(liv);
                }

                commande.Connection.Close();

                // Clearing parameters lets another Add of "@idTransac" on the same command object
                // succeed.
                commande.Parameters.Clear();

                return lstLivraison;
            }
        }

        /// <summary>
        /// Same query and mapping as the self-contained overload, but run on a command the caller
        /// owns. It neither opens nor closes the connection, so that connection must already be
        /// open. This lets the read run inside the caller's connection or transaction.
        /// </summary>
        public static List<VmLivraison> GetLstLivraisonParTransac(MySqlConnector.MySqlCommand commande, int idTransac)
        {
            // Adds to whatever the command already holds. A caller that left "@idTransac" in place
            // would see the Add fail, which is why this method clears parameters before returning.
            commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

            commande.CommandText = "select IdLigneTransac, IdLocStck, Ligne, Produit, Descrip, Livraison, QteComm, QteExp, QteASuivre," +
                " Localisation, FS, Note, DateLiv, Succ, Type, Piece, NoFourn, UM, Ventile, IdTransactionEnsemble" +

                " from(select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison," +
                " ifnull(dtl.qte_vendue, 0) QteComm, ifnull(dtl.qte_expedie, 0) QteExp," +
                " ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) QteASuivre," +
                " '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece," +
                " ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit" +
                " left join stock as stck on stck.id = dtl.idstock left join unite_vente as u on u.id = dtl.idunite_mesure" +
                " where dtl.idtransaction = @idTransac" +

                " union all select ll.iddetail_transac IdLigneTransac, ll.idlocalisation_stock IdLocStck, dtl.ligne Ligne, '' Produit, ''" +
                " Descrip, l.numero Livraison, 0 QteComm, ll.qte_livree QteExp, 0 QteASuivre, ifnull(loc.nometagere, '') Localisation," +
                " ifnull(fs.cle_tri, '') FS, ll.detail_coupe Note," +
                " l.date DateLiv, ifnull(loc.idsuccursale, 0) Succ, 1 Type, ll.pieces Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                " left join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                " left join localisation as loc on loc.id = ls.idlocalisation" +
                " left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service" +
                " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idtransaction = @idTransac" +

                " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                " ifnull(p.numero, '') Produit, insDtl.description Descrip, l.numero Livraison, insDtl.quantite QteComm," +
                " bdt.quantite QteExp, insDtl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                " idtransactions_installation_detaille = bdt.idtransactions_installation_detaille ) QteASuivre," +
                " '' Localisation, '' FS, ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1 Type, ifnull(bdt.pieces, '') Piece," +
                " 0 NoFourn, ifnull(um.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                " left join produit as p on p.id = insDtl.idproduit" +
                " left join unite_vente as um on um.id = insDtl.idunite_mesure" +
                " where l.idtransaction = @idTransac" +

                " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                " ifnull(p.numero, '') Produit, insCtrl.description Descrip, l.numero Livraison, insCtrl.quantite QteComm," +
                " bdt.quantite QteExp, insCtrl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                " idtransactions_controle_detail = bdt.idtransactions_controle_detail) QteASuivre, '' Localisation, '' FS," +
                " ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1 Type, ifnull(bdt.pieces, '') Piece, 0 NoFourn, ifnull(um.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_controle_detail as insCtrl on insCtrl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = insCtrl.idlignetransaction" +
                " left join produit as p on p.id = insCtrl.idproduit" +
                " left join unite_vente as um on um.id = insCtrl.idunite_mesure" +
                " where l.idtransaction = @idTransac) x" +
                " order by Ligne,IdLigneTransac, Type, Livraison;";

            // The query text is the same as in the other overload, so any change to it must be
            // made in both places.
            var reader = commande.ExecuteReader();

            List<VmLivraison> lstLivraison = new List<VmLivraison>();

            while (reader.Read())
            {
                var liv = new VmLivraison(reader.GetInt32(0), reader.GetInt32(1), Convert.ToString(reader.GetInt32(2)),
                    reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), reader.GetDecimal(7),
                    reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetDateTime(12),
                    reader.GetInt32(13), (TypeLigne)reader.GetInt16(14), reader.GetString(15), reader.GetInt32(16), reader.GetString(17),
                    (Detaille)reader.GetInt16(18));

                liv.IdTransactionEnsemble = reader.GetInt32(19);

                lstLivraison.Add(liv);
            }

            // The reader is disposed before returning. A MySQL connection allows only one open
            // reader at a time, and the caller's next command on the same connection needs it
            // closed.
            reader.Dispose();

            // Parameters are cleared so the caller's next use of this command starts without
            // "@idTransac".
            commande.Parameters.Clear();

            return lstLivraison;
        }

        /// <summary>
        /// Loads the rows of a single delivery. Header rows appear only for transaction lines this
        /// delivery touches, and each is followed by that delivery's detail rows, ordered by Ligne,
        /// IdLigneTransac, then Type. A line delivered both from stock and through both work-order
        /// kinds gets up to three header rows with the same IdLigneTransac and Type 0, told apart
        /// only by Ventile.
        /// </summary>
        public static List<VmLivraison> GetLstLivraison(int idLivraison)
        {
            using (Connexion connec = new Connexion(true))
            {
                var commande = connec.MySqlCommande;

                // Bound once and reused by all six WHERE clauses, then cleared before the method
                // returns.
                commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLivraison;

                // In the first header block, QteExp is the sum delivered in this delivery only,
                // grouped per transaction line. The work-order header blocks (Ventile 1 and 2)
                // carry zero quantities. Those three header blocks use left joins to produit and
                // stock, so a line missing either one still gets a header row. The Type column of the
                // last three blocks is an unnamed literal 1, and the union takes its name from the
                // first block.
                commande.CommandText = "select IdLigneTransac, IdLocStck, Ligne, Produit, Descrip, Livraison, QteComm, QteExp," +
                    " QteASuivre, Localisation, FS, Note, DateLiv, Succ, Type, Piece, NoFourn, UM, Ventile,IdTransactionEnsemble from (" +

                    "select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne, ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit," +
                    " ifnull(dtl.description, '') Descrip, '' Livraison, ifnull(dtl.qte_vendue, 0) QteComm, sum(ll.qte_livree) QteExp," +
                    " ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note," +
                    " '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                    " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                    " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by ll.iddetail_transac" +

                    " union all select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison, 0 QteComm," +
                    " 0 QteExp, 0 QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece," +
                    " ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                    " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                    " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by insDtl.idlignetransaction" +

                    " union all select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison, 0 QteComm," +
                    " 0 QteExp, 0 QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_controle_detail as ctrlDtl on ctrlDtl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = ctrlDtl.idlignetransaction" +
                    " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                    " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by ctrlDtl.idlignetransaction" +

                    " union all select ll.iddetail_transac IdLigneTransac, ll.idlocalisation_stock IdLocStck, dtl.ligne Ligne, '' Produit," +
                    " '' Descrip, l.numero Livraison, 0 QteComm, ll.qte_livree QteExp, 0 QteASuivre, ifnull(loc.nometagere, '') Localisation, ifnull(fs.cle_tri, '') FS," +
                    " ll.detail_coupe Note, l.date DateLiv, ifnull(loc.idsuccursale, 0) Succ, 1, ll.pieces Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                    " left join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                    " left join localisation as loc on loc.id = ls.idlocalisation" +
                    " left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service" +
                    " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv" +

                    " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne, ifnull(p.numero, '') Produit," +
                    " insDtl.description Descrip, l.numero Livraison, insDtl.quantite QteComm, bdt.quantite QteExp," +
                    " insDtl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                    " idtransactions_installation_detaille = bdt.idtransactions_installation_detaille ) QteASuivre," +
                    " '' Localisation, '' FS, ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1, ifnull(bdt.pieces, '') Piece," +
                    " 0 NoFourn, ifnull(um.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                    " left join produit as p on p.id = insDtl.idproduit" +
                    " left join unite_vente as um on um.id = insDtl.idunite_mesure" +
                    " where l.idlivraisons = @idLiv" +

                    " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                    " ifnull(p.numero, '') Produit, insCtrl.description Descrip, l.numero Livraison, insCtrl.quantite QteComm," +
                    " bdt.quantite QteExp, insCtrl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                    " idtransactions_controle_detail = bdt.idtransactions_controle_detail) QteASuivre, '' Localisation, '' FS," +
                    " ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1, ifnull(bdt.pieces, '') Piece, 0 NoFourn, ifnull(um.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                    " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                    " join transactions_controle_detail as insCtrl on insCtrl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                    " join transactions_detail as dtl on dtl.idtransactions_detail = insCtrl.idlignetransaction" +
                    " left join produit as p on p.id = insCtrl.idproduit" +
                    " left join unite_vente as um on um.id = insCtrl.idunite_mesure" +
                    " where l.idlivraisons = @idLiv) x order by Ligne,IdLigneTransac, Type;";

                // Opened only for the read and closed afterwards. The using block disposes the
                // Connexion either way.
                commande.Connection.Open();

                var reader = commande.ExecuteReader();

                List<VmLivraison> lstLivraison = new List<VmLivraison>();

                while (reader.Read())
                {
                    // Unlike the transaction loader, quantities are checked for DBNull one by one.
                    // A NULL column reaches the constructor as null, so QteALiv, QteMaxALiv and
                    // QteCommandeString see null rather than 0.
                    decimal? qteComm = null;

                    if (!reader.IsDBNull(6))
                        qteComm = reader.GetDecimal(6);

                    decimal? qteExp = null;

                    if (!reader.IsDBNull(7))
                        qteExp = reader.GetDecimal(7);

                    decimal? qteASuivre = null;

                    if (!reader.IsDBNull(8))
                        qteASuivre = reader.GetDecimal(8);

                    // Columns are read by position, with Type and Ventile read as Int16 and cast
                    // to TypeLigne and Detaille. Every string column is read with GetString.
                    var liv = new VmLivraison(reader.GetInt32(0), reader.GetInt32(1), Convert.ToString(reader.GetInt32(2)), reader.GetString(3), reader.GetString(4),
                        reader.GetString(5), qteComm, qteExp, qteASuivre, reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetDateTime(12),
                        reader.GetInt32(13), (TypeLigne)reader.GetInt16(14), reader.GetString(15), reader.GetInt32(16), reader.GetString(17),
                        (Detaille)reader.GetInt16(18));

                    // Column 19 is outside the 19-argument constructor's signature, so it is
                    // assigned after construction.
                    liv.IdTransactionEnsemble = reader.GetInt32(19);

                    lstLivraison.Add(liv);
                }

                commande.Connection.Close();

                // Removing "@idLiv" keeps the shared command reusable for a later Add of the same
                // name.
                commande.Parameters.Clear();

                return lstLivraison;
            }
        }

        /// <summary>
        /// Same query and mapping as the self-contained GetLstLivraison, run on the caller's
        /// already-open command. It does not open or close the connection.
        /// </summary>
        public static List<VmLivraison> GetLstLivraison(MySqlConnector.MySqlCommand commande, int idLivraison)
        {
            // A parameter named "@idLiv" must not already be on the command when this Add runs.
            commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLivraison;

            // The text matches the self-contained overload word for word, so edits must be
            // mirrored in both places.
            commande.CommandText = "select IdLigneTransac, IdLocStck, Ligne, Produit, Descrip, Livraison, QteComm, QteExp," +
                " QteASuivre, Localisation, FS, Note, DateLiv, Succ, Type, Piece, NoFourn, UM, Ventile,IdTransactionEnsemble from (" +

                "select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne, ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit," +
                " ifnull(dtl.description, '') Descrip, '' Livraison, ifnull(dtl.qte_vendue, 0) QteComm, sum(ll.qte_livree) QteExp," +
                " ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note," +
                " '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by ll.iddetail_transac" +

                " union all select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison, 0 QteComm," +
                " 0 QteExp, 0 QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece," +
                " ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by insDtl.idlignetransaction" +

                " union all select dtl.idtransactions_detail IdLigneTransac, 0 IdLocStck, dtl.ligne Ligne," +
                " ifnull(if (stck.numero > 1, stck.numero, p.numero), '') Produit, ifnull(dtl.description, '') Descrip, '' Livraison, 0 QteComm," +
                " 0 QteExp, 0 QteASuivre, '' Localisation, '' FS, ifnull(dtl.note, '') Note, '0001-01-01' DateLiv, 0 Succ, 0 Type, ifnull(dtl.piece, '') Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_controle_detail as ctrlDtl on ctrlDtl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = ctrlDtl.idlignetransaction" +
                " left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock" +
                " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv group by ctrlDtl.idlignetransaction" +


                " union all select ll.iddetail_transac IdLigneTransac, ll.idlocalisation_stock IdLocStck, dtl.ligne Ligne, '' Produit," +
                " '' Descrip, l.numero Livraison, 0 QteComm, ll.qte_livree QteExp, 0 QteASuivre, ifnull(loc.nometagere, '') Localisation, ifnull(fs.cle_tri, '') FS," +
                " ll.detail_coupe Note, l.date DateLiv, ifnull(loc.idsuccursale, 0) Succ, 1, ll.pieces Piece, ifnull(dtl.idfournisseur, 0) NoFourn, ifnull(u.codefr, '') UM, 0 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac" +
                " left join localisationstock as ls on ls.id = ll.idlocalisation_stock" +
                " left join localisation as loc on loc.id = ls.idlocalisation" +
                " left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service" +
                " left join unite_vente as u on u.id = dtl.idunite_mesure where l.idlivraisons = @idLiv" +

                " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne, ifnull(p.numero, '') Produit," +
                " insDtl.description Descrip, l.numero Livraison, insDtl.quantite QteComm, bdt.quantite QteExp," +
                " insDtl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                " idtransactions_installation_detaille = bdt.idtransactions_installation_detaille ) QteASuivre," +
                " '' Localisation, '' FS, ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1, ifnull(bdt.pieces, '') Piece," +
                " 0 NoFourn, ifnull(um.codefr, '') UM, 1 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction" +
                " left join produit as p on p.id = insDtl.idproduit" +
                " left join unite_vente as um on um.id = insDtl.idunite_mesure" +
                " where l.idlivraisons = @idLiv" +

                " union all select bdt.idlivraisons_bon_de_travail IdLigneTransac, -1 IdLocStck, dtl.ligne Ligne," +
                " ifnull(p.numero, '') Produit, insCtrl.description Descrip, l.numero Livraison, insCtrl.quantite QteComm," +
                " bdt.quantite QteExp, insCtrl.quantite - (select sum(quantite) from livraisons_bon_de_travail where" +
                " idtransactions_controle_detail = bdt.idtransactions_controle_detail) QteASuivre," +
                " '' Localisation, '' FS, ifnull(bdt.details_coupe, '') Note, l.date DateLiv, 0 Succ, 1, ifnull(bdt.pieces, '') Piece, 0 NoFourn, ifnull(um.codefr, '') UM, 2 Ventile,ifnull(dtl.idtransactions_ensemble,0) IdTransactionEnsemble" +
                " from livraisons as l join livraisons_bon_de_travail as bdt on bdt.idlivraison = l.idlivraisons" +
                " join transactions_controle_detail as insCtrl on insCtrl.idtransactions_controle_detail = bdt.idtransactions_controle_detail" +
                " join transactions_detail as dtl on dtl.idtransactions_detail = insCtrl.idlignetransaction" +
                " left join produit as p on p.id = insCtrl.idproduit" +
                " left join unite_vente as um on um.id = insCtrl.idunite_mesure" +
                " where l.idlivraisons = @idLiv) x order by Ligne,IdLigneTransac, Type;";

            // Executed on the caller's connection as it stands, which is not opened here.
            var reader = commande.ExecuteReader();

            List<VmLivraison> lstLivraison = new List<VmLivraison>();

            while (reader.Read())
            {
                // NULL quantities are passed through as null, exactly as in the self-contained
                // overload.
                decimal? qteComm = null;

                if (!reader.IsDBNull(6))
                    qteComm = reader.GetDecimal(6);

                decimal? qteExp = null;

                if (!reader.IsDBNull(7))
                    qteExp = reader.GetDecimal(7);

                decimal? qteASuivre = null;

                if (!reader.IsDBNull(8))
                    qteASuivre = reader.GetDecimal(8);

                var liv = new VmLivraison(reader.GetInt32(0), reader.GetInt32(1), Convert.ToString(reader.GetInt32(2)), reader.GetString(3), reader.GetString(4),
                    reader.GetString(5), qteComm, qteExp, qteASuivre, reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetDateTime(12),
                    reader.GetInt32(13), (TypeLigne)reader.GetInt16(14), reader.GetString(15), reader.GetInt32(16), reader.GetString(17),
                    (Detaille)reader.GetInt16(18));

                liv.IdTransactionEnsemble = reader.GetInt32(19);

                lstLivraison.Add(liv);
            }

            // Disposing the reader frees the connection for the caller's next command, since only
            // one reader may be open per connection.
            reader.Dispose();

            // Leaves the command without parameters so it can be reused.
            commande.Parameters.Clear();

            return lstLivraison;
        }

        /// <summary>
        /// Writes notes and pieces to one livraisons_localisation row, identified by delivery id,
        /// transaction detail id (IdLigneTransaction) and stock location (IdLocStock). That key
        /// only fits stock-location detail rows. The database and address arguments are passed
        /// through to Connexion unchanged.
        /// </summary>
        public void UpdateNoteEtPiece(int idLiv, string database = null, string address = null)
        {
            // Null becomes string.Empty, so this table receives empty text rather than NULL. The
            // backing fields are assigned directly, so VirtualNotes keeps its previous value.
            if (this.notes == null)
                this.notes = string.Empty;

            if (this.pieces == null)
                this.pieces = string.Empty;

            using (Connexion connec = new Connexion(database, address, true))
            {
                var commande = connec.MySqlCommande;

                // Parameters are bound from this object's current state at call time. Later
                // changes to the object are not written unless the method is called again.
                commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@idLocStck", MySqlConnector.MySqlDbType.Int32).Value = this.IdLocStock;
                commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = this.notes;
                commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = this.pieces;

                // Only the two text columns change. A row that does not match all three key values
                // is simply not updated, and no error is raised.
                commande.CommandText = "update livraisons_localisation set detail_coupe = @note, pieces = @piece" +
                    " where idlivraison = @idLiv and iddetail_transac = @idLigneTransac and idlocalisation_stock = @idLocStck;";

                commande.Connection.Open();

                commande.ExecuteNonQuery();

                commande.Connection.Close();

                // Parameters are cleared before the Connexion is disposed by the using block.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes notes and pieces to one livraisons_bon_de_travail row keyed by
        /// IdLigneTransaction. That value holds the work-order entry id only on work-order detail
        /// rows (IdLocStock -1).
        /// </summary>
        public void UpdateNoteEtPiecePourBonDeTravail(string database = null, string address = null)
        {
            // Blank or whitespace-only text is turned into null before binding, so the column does
            // not receive whitespace. After the call, Notes and Pieces read back as null, while
            // VirtualNotes is not recomputed.
            if (string.IsNullOrWhiteSpace(this.notes))
                this.notes = null;

            if (string.IsNullOrWhiteSpace(this.pieces))
                this.pieces = null;

            using (Connexion connec = new Connexion(database, address, true))
            {
                var commande = connec.MySqlCommande;

                // A single key suffices here because livraisons_bon_de_travail rows are addressed
                // by their own id, unlike the three-part key used for livraisons_localisation.
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = this.notes;
                commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = this.pieces;

                commande.CommandText = "update livraisons_bon_de_travail set details_coupe = @note, pieces = @piece" +
                    " where idlivraisons_bon_de_travail = @id;";

                // The connection is opened, used for one update, closed again, and then its
                // parameters are cleared.
                commande.Connection.Open();

                commande.ExecuteNonQuery();

                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// The numeric values 0 and 1 are what the Type column carries in the queries, so
        /// reordering or inserting members would change how loaded rows are classified.
        /// </summary>
        public enum TypeLigne
        {
            entete,
            detail
        }

        /// <summary>
        /// Members map to the Ventile literals 0, 1 and 2 in the queries, so their order must stay
        /// as declared.
        /// </summary>
        public enum Detaille
        {
            aucuneVentilation,
            installationDetaille,
            controleInstallation
        }
    }
}
