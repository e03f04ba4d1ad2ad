// Membres de GetDatabase.TransfertFournisseur appelés par Comptabilite/frmTransfertFournisseur : factures (inscriptions) et paiements en attente de transfert au GL,
// lus dans les tables que lisent GetLstInscriptionsPaiement et GetGrandLivre (GetDatabase.TransfertFournisseur.cs).
using System;
using System.Collections.Generic;
using MySqlConnector;
using static RENSATIX.Comptabilite.Fournisseur.Transfert;
using PaiementTransfert = RENSATIX.Comptabilite.Fournisseur.Transfert.Paiement;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TransfertFournisseur
        {
            // Filtre de date saisie aaaa, aaaaMM ou aaaaMMjj sur la colonne donnée (comme les autres listes du transfert).
            private static string FiltreDateSaisie(MySqlCommand cmd, string dateSaisie, string colonne)
            {
                // Returns an empty string, meaning no date condition, for blank text, for a length
                // other than 4, 6 or 8, or for a part that is not a number. Each accepted part
                // adds its own parameter and an and-condition on year(), month() or day() of the
                // column.
                if (string.IsNullOrWhiteSpace(dateSaisie) || (dateSaisie.Length != 4 && dateSaisie.Length != 6 && dateSaisie.Length != 8)) return string.Empty;
                string filtre = string.Empty;
                string[] parties = { "year", "month", "day" };
                int[] debut = { 0, 4, 6 }, longueur = { 4, 2, 2 };
                // Length / 2 - 1 gives the number of parts: 4 characters give 1 (year), 6 give 2
                // (year and month) and 8 give 3 (year, month and day). The parts are read from
                // offsets 0, 4 and 6 with lengths 4, 2 and 2.
                for (int i = 0; i < dateSaisie.Length / 2 - 1; i++)
                {
                    if (!int.TryParse(dateSaisie.Substring(debut[i], longueur[i]), out int valeur)) return string.Empty;
                    cmd.Parameters.Add("@" + parties[i], MySqlDbType.Int32).Value = valeur;
                    // The column name is pasted into the SQL text, while the values travel as
                    // @year, @month and @day. Because those names are fixed, the helper is called
                    // once per command.
                    filtre += "and " + parties[i] + "(" + colonne + ") = @" + parties[i] + " ";
                }
                return filtre;
            }

            // Chaque mot doit se trouver dans le nom, le nom d'affichage ou la clé de tri, à moins que le numéro du fournisseur commence par le texte.
            private static string FiltreFournisseur(MySqlCommand cmd, string fourn)
            {
                // Blank text adds nothing. For example, 'abc def' gives @fourn = 'abc def%',
                // @motFourn0 = '%abc%' and @motFourn1 = '%def%', producing and (f.numero like
                // @fourn or (1 = 1 and (...@motFourn0...) and (...@motFourn1...))). The condition
                // refers to alias f, so it must follow a join that defines it.
                if (string.IsNullOrWhiteSpace(fourn)) return string.Empty;
                cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn.Trim() + "%";
                // The inner (1 = 1 group gives each word clause an and to attach to. Blank input
                // has already returned, so at least one word clause is always added.
                string filtre = "and (f.numero like @fourn or (1 = 1 ";
                int i = 0;
                foreach (string mot in fourn.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    cmd.Parameters.Add("@motFourn" + i, MySqlDbType.String).Value = "%" + mot + "%";
                    filtre += "and (f.nom like @motFourn" + i + " or f.nom_affichage like @motFourn" + i + " or f.cle_tri like @motFourn" + i + ") ";
                    i++;
                }
                return filtre + ")) ";
            }

            // Factures et crédits fournisseurs datés au plus tard à la date, pas encore inscrits au GL : une ligne d'en-tête par facture
            // (devise du payable) puis une ligne par compte de ses lignes GL ; type filtre fournisseur_s_facture.type (-1 = tous).
            public List<Inscription> GetLstInscriptionsFacture(DateTime date, int idPayable = 0, int type = -1, string numero = "", string dateSaisie = "", string fourn = "",
                string numeroCompte = "", string compte = "", decimal mtn = 0m, int idDev = 0, int idSuccursale = 0)
            {
                // Builds one filter string and its parameters, then uses the same joins and where
                // clause in both branches of a union all. The first branch yields one header row
                // per invoice (TypeLigne 0, amount 0, account id 0, the payable's currency). The
                // second yields one row per invoice and GL account, with the sum of that account's
                // lines and the account's currency. Ordering by Date, IdIns, TypeLigne, Ordre puts
                // each header directly before its account lines. Defaults 0, -1 and empty text
                // disable their filter.
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;
                    // Only the day part of the argument is kept as the bound for fa.date <= @date.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    string filtre = FiltreDateSaisie(cmd, dateSaisie, "fa.date");
                    if (idSuccursale > 0) { cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale; filtre += "and fa.idsuccursale = @idSucc "; }
                    if (idPayable > 0) { cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPayable; filtre += "and fa.idpayable = @idPay "; }
                    // A type of -1 keeps every type. The select later maps fa.type 1 to 1 and
                    // every other type to 0 for TypeInscriptionAff.
                    if (type > -1) { cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type; filtre += "and fa.type = @type "; }
                    if (!string.IsNullOrWhiteSpace(numero)) { cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero.Trim() + "%"; filtre += "and fa.numero like @num "; }
                    // The account number and description tests share one correlated count, so they
                    // must hold on the same GL line. With numeroCompte 4 and compte 'frais
                    // divers', an invoice is kept only if one of its lines has an account whose
                    // number starts with 4 and whose description contains both words. The filter
                    // picks invoices, and the second branch still lists all their accounts, not
                    // only the matching ones.
                    if (!string.IsNullOrWhiteSpace(numeroCompte) || !string.IsNullOrWhiteSpace(compte))
                    {
                        filtre += "and (select count(*) from fournisseur_s_facture_gl as gl2 join comptes_gl as c2 on c2.idcomptes_gl = gl2.idcompte where gl2.idfacture = fa.idfacture ";
                        if (!string.IsNullOrWhiteSpace(numeroCompte)) { cmd.Parameters.Add("@noCmp", MySqlDbType.String).Value = numeroCompte.Trim() + "%"; filtre += "and c2.numero like @noCmp "; }
                        int i = 0;
                        foreach (string mot in (compte ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            cmd.Parameters.Add("@motCompte" + i, MySqlDbType.String).Value = "%" + mot + "%";
                            // i++ runs after the name is built, so @motCompte0, @motCompte1 and so
                            // on in the condition line up with the parameters just added.
                            filtre += "and c2.description like @motCompte" + i++ + " ";
                        }
                        filtre += ") > 0 ";
                    }
                    if (mtn != 0m) { cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = mtn; filtre += "and (select count(*) from fournisseur_s_facture_gl as gl2 where gl2.idfacture = fa.idfacture and gl2.montant = @mtn) > 0 "; }
                    // IdDev keeps invoices that have at least one line on an account in that
                    // currency. Their header row still shows the payable's currency.
                    if (idDev > 0) { cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDev; filtre += "and (select count(*) from fournisseur_s_facture_gl as gl2 join comptes_gl as c2 on c2.idcomptes_gl = gl2.idcompte and c2.iddevise = @idDev where gl2.idfacture = fa.idfacture) > 0 "; }
                    // The supplier filter is appended after the fournisseur_s join, so it extends
                    // that join's on clause. Since the join is inner, non-matching invoices drop
                    // out just as with a where. The string is reused in both union branches while
                    // its parameters were added once, which named parameters allow.
                    string jointures = "join payable as p on p.idpayable = fa.idpayable join fournisseur_s as f on f.idfournisseur = fa.idfournisseur " + FiltreFournisseur(cmd, fourn);
                    string condition = "where fa.date <= @date and fa.impact_gl = 0 and fa.inscrit_gl = 0 " + filtre;
                    // Both branches must keep the same column count and order, matching the reader
                    // indexes below. Header rows carry empty account text and zeros for amount and
                    // account id.
                    cmd.CommandText =
                        "select fa.idfacture IdIns, p.idpayable, p.description, if (fa.type = 1, 1, 0), fa.numero, fa.date Date, f.nom, '', '', 0, d.iso_code, 0 TypeLigne, 0 Ordre, p.iddevise, fa.exchange_rate, 0, fa.commentaire, fa.idsuccursale, fa.mode_inscription " +
                        "from fournisseur_s_facture as fa " + jointures + "join devise as d on d.iddevise = p.iddevise " + condition +
                        "union all select fa.idfacture IdIns, p.idpayable, p.description, if (fa.type = 1, 1, 0), fa.numero, fa.date Date, f.nom, c.numero, c.description, sum(gl.montant), d.iso_code, 1 TypeLigne, gl.ordre Ordre, c.iddevise, fa.exchange_rate, gl.idcompte, fa.commentaire, fa.idsuccursale, fa.mode_inscription " +
                        "from fournisseur_s_facture as fa join fournisseur_s_facture_gl as gl on gl.idfacture = fa.idfacture join comptes_gl as c on c.idcomptes_gl = gl.idcompte " + jointures +
                        "join devise as d on d.iddevise = c.iddevise " + condition + "group by fa.idfacture, gl.idcompte order by Date, IdIns, TypeLigne, Ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Inscription> lst = new List<Inscription>();
                    while (r.Read())
                    {
                        Inscription ins = new Inscription(r.GetInt32(0));
                        ins.IdPayable = r.GetInt32(1);
                        ins.Payable = r.GetString(2);
                        ins.TypeInscriptionAff = (Inscription.TypeInscription)r.GetInt32(3);
                        ins.Numero = r.GetString(4);
                        ins.Date = r.GetDateTime(5);
                        ins.Fournisseur = r.GetString(6);
                        ins.NumeroCompte = r.GetString(7);
                        ins.Compte = r.GetString(8);
                        ins.Montant = r.GetDecimal(9);
                        ins.Devise = r.GetString(10);
                        ins.TypeDeLigne = (Inscription.TypeLigne)r.GetInt32(11);
                        ins.Ordre = r.GetInt32(12);
                        ins.IdDevise = r.GetInt32(13);
                        // A NULL exchange_rate or commentaire leaves that Inscription property
                        // unset.
                        if (!r.IsDBNull(14)) ins.ExchangeRate = r.GetDecimal(14);
                        ins.IdCompte = r.GetInt32(15);
                        if (!r.IsDBNull(16)) ins.Commentaire = r.GetString(16);
                        ins.IdSucc = r.GetInt32(17);
                        // A NULL mode_inscription gives false, and any non-zero value gives true.
                        ins.modeIns = !r.IsDBNull(18) && Convert.ToBoolean(r.GetInt16(18));
                        lst.Add(ins);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            // Paiements fournisseurs autorisés, datés au plus tard à la date et pas encore inscrits au GL (lignes de détail ; la fiche ajoute
            // en-têtes et totaux par payable). Les filtres 0 / -1 / texte vide ne filtrent pas ; type filtre fournisseur_s_paiement.type.
            public List<PaiementTransfert> GetLstPaiements(DateTime date, int idPayable, int type, string numero, string fourn, string facture, string datePaye,
                decimal montant, decimal escompte, int idDevise, int idModePaiement, string usager, int idSuccursale)
            {
                // Every filter argument is mandatory here, unlike the optional ones of the invoice
                // list. Null text arguments are absorbed by IsNullOrWhiteSpace and the ?? ""
                // guards.
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    string filtre = FiltreDateSaisie(cmd, datePaye, "pmt.date");
                    // Ajouter captures cmd and filtre, so every active test adds its parameter and
                    // appends 'and condition ' to the same string.
                    void Ajouter(bool actif, string nom, MySqlDbType typeBd, object valeur, string condition)
                    {
                        if (!actif) return;
                        cmd.Parameters.Add(nom, typeBd).Value = valeur;
                        filtre += "and " + condition + " ";
                    }
                    Ajouter(idPayable > 0, "@idPay", MySqlDbType.Int32, idPayable, "pmt.idpayable = @idPay");
                    Ajouter(type > -1, "@type", MySqlDbType.Int16, type, "pmt.type = @type");
                    Ajouter(!string.IsNullOrWhiteSpace(numero), "@num", MySqlDbType.String, (numero ?? "").Trim() + "%", "pmt.numero like @num");
                    // The invoice text is searched anywhere in the comma-separated invoice numbers
                    // the payment covers, so 12 finds a payment covering invoices 3120 and 4410.
                    Ajouter(!string.IsNullOrWhiteSpace(facture), "@fact", MySqlDbType.String, "%" + (facture ?? "").Trim() + "%", "Facture like @fact");
                    Ajouter(montant != 0m, "@mtn", MySqlDbType.Decimal, montant, "pmt.montant = @mtn");
                    Ajouter(escompte != 0m, "@esc", MySqlDbType.Decimal, escompte, "ifnull(pmt.escompte, 0) = @esc");
                    Ajouter(idDevise > 0, "@idDev", MySqlDbType.Int32, idDevise, "pmt.iddevise = @idDev");
                    Ajouter(idModePaiement > 0, "@idMP", MySqlDbType.Int32, idModePaiement, "pmt.idmode_paiement = @idMP");
                    Ajouter(!string.IsNullOrWhiteSpace(usager), "@usager", MySqlDbType.String, "%" + (usager ?? "").Trim() + "%", "concat(ifnull(u.prenom, ''), ' ', ifnull(u.nom, ''), ' ', ifnull(u.nomusager, '')) like @usager");
                    Ajouter(idSuccursale > 0, "@idSucc", MySqlDbType.Int32, idSuccursale, "pmt.idsuccursale = @idSucc");
                    // Facture est un alias de la liste : son filtre passe dans le having.
                    string having = string.Empty;
                    // The search text must equal exactly what Ajouter appended, trailing space
                    // included. For example, 'and pmt.type = @type and Facture like @fact '
                    // becomes 'and pmt.type = @type ', and 'having Facture like @fact ' is added.
                    // Without a group by, MySQL applies that having to each row.
                    int pos = filtre.IndexOf("and Facture like @fact ", StringComparison.Ordinal);
                    if (pos >= 0) { filtre = filtre.Remove(pos, "and Facture like @fact ".Length); having = "having Facture like @fact "; }
                    // Group_concat over the payment's detail lines lists the invoice numbers, and
                    // ifnull gives an empty string for a payment without details. The supplier
                    // filter again extends the fournisseur_s join. Ordering by payable, date and
                    // number keeps each payable's payments together.
                    cmd.CommandText = "select pmt.idfournisseur_paiement, pmt.idpayable, p.description, pmt.type, pmt.numero, f.nom, ifnull((select group_concat(f2.numero separator ', ') from fournisseur_s_paiement_detail as dtl2 " +
                        "join fournisseur_s_facture as f2 on f2.idfacture = dtl2.idfournisseur_facture where dtl2.idfournisseur_paiement = pmt.idfournisseur_paiement), '') Facture, pmt.date, pmt.montant, ifnull(pmt.escompte, 0), " +
                        "d.iso_code, pmt.idmode_paiement, mp.nom, ifnull(concat(u.prenom, ' ', u.nom), ''), pmt.numero_cheque, pmt.iddevise from fournisseur_s_paiement as pmt join payable as p on p.idpayable = pmt.idpayable " +
                        "join fournisseur_s as f on f.idfournisseur = pmt.idfournisseur " + FiltreFournisseur(cmd, fourn) +
                        "join devise as d on d.iddevise = pmt.iddevise join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement left join usager as u on u.id = pmt.idusager " +
                        "where pmt.date <= @date and pmt.paiement_autorise = 1 and pmt.impact_gl = 0 and pmt.inscrit_gl = 0 " + filtre + having + "order by pmt.idpayable, pmt.date, pmt.numero;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<PaiementTransfert> lst = new List<PaiementTransfert>();
                    while (r.Read())
                    {
                        PaiementTransfert pmt = new PaiementTransfert(r.GetInt32(0));
                        pmt.IdPayable = r.GetInt32(1);
                        pmt.Payable = r.GetString(2);
                        // The type comes as Int16 and is cast to the payment type enum. Numero is
                        // read as Int32, while the numero like filter works on its text form.
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)r.GetInt16(3);
                        pmt.Numero = r.GetInt32(4);
                        pmt.Fournisseur = r.GetString(5);
                        pmt.Facture = r.GetString(6);
                        pmt.Date = r.GetDateTime(7);
                        pmt.Montant = r.GetDecimal(8);
                        pmt.Escompte = r.GetDecimal(9);
                        pmt.Devise = r.GetString(10);
                        pmt.IdModePaiement = r.GetInt32(11);
                        pmt.ModePaiement = r.GetString(12);
                        // Usager is empty when no user row is joined, or when the first or last
                        // name is NULL, since concat then yields NULL.
                        pmt.Usager = r.GetString(13);
                        // Numero_cheque may be NULL, in which case Cheque keeps its default.
                        if (!r.IsDBNull(14)) pmt.Cheque = r.GetInt32(14);
                        pmt.IdDevise = r.GetInt32(15);
                        lst.Add(pmt);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
