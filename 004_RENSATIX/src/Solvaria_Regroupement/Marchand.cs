/*
 * Represents a merchant (client) and loads a filtered list of active clients from MySQL.
 * GetLstMarchandsActif builds its SQL text step by step inside one Connexion, adding each filter
 * clause together with the parameter that clause uses. It then maps each row to a Marchand and
 * decides the selection flag from the client in progress or from the supplier synchronisation
 * lists. Before a merchant is returned, it blanks whichever identifier does not match its type.
 */
using System;
using System.Collections.Generic;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Solvaria_Regroupement
{
	public class Marchand
	{
		public int IdClient { get; set; }
		public string Numero { get; set; }
		public string CleTri { get; set; }
		public string Nom { get; set; }
		public string Adresse { get; set; }
		/// <summary>
		/// Read from cr.numero_acomba, but blanked by GetLstMarchandsActif unless Type is acomba.
		/// </summary>
		public string AcombaLicense { get; set; }
		/// <summary>
		/// Filled with the client id as text, and blanked by GetLstMarchandsActif unless Type is
		/// rensatix.
		/// </summary>
		public string RensatixID { get; set; }
		public TypeMarchand Type { get; set; }
		/// <summary>
		/// Starts as the selectAll argument and may be overridden by the selection rules in
		/// GetLstMarchandsActif.
		/// </summary>
		public bool Selectionne { get; set; }


		public Marchand(int id, string num, string cle, string nom, string addr, string acombalic, string surfID, TypeMarchand type, bool select)
		{
			IdClient = id;
			Numero = num;
			CleTri = cle;
			Nom = nom;
			Adresse = addr;
			AcombaLicense = acombalic;
			RensatixID = surfID;
			Type = type;
			Selectionne = select;
		}

		/// <summary>
		/// Empty or whitespace filters add no clause. numero, licenseacomba and surfid match as
		/// prefixes; tri, nom and adr are split on spaces and every word must appear somewhere in
		/// the field. Only clients with actif = 1 are returned, at most 500 of them.
		/// </summary>
		public static List<Marchand> GetLstMarchandsActif(string numero, string tri, string nom, string adr, string licenseacomba, string surfid, bool incluresanslicence, bool selectAll, int idclientencours, List<string> lstNumFourns, List<FournisseurNonSynchronise> lstFournNonSynchro)
		{
			using (Connexion cnn = new Connexion(true))
			{
				string sSQL = "select c.idclient, c.numero Numero, ifnull(c.cle_tri, '') Tri, " +
							  "concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) Nom, " +
							  "concat(ifnull(c.adresse, ''), ' ', ifnull(c.ville, ''), ' (', p.nom_an, ' ', py.nom_an, ') ', ifnull(c.code_postal, '')) Adresse,ifnull(cr.type_client,0),ifnull(cr.numero_acomba,'') " +

							  "from client_s as c " +
							  "join pays_s as py on py.idpays = c.idpays " +
							  "join province_s as p on p.idprovince = c.idprovince " +
							 "left join client_s_regroupement as cr on cr.idclient = c.idclient " +
							  "where 1 = 1 ";

				// Each parameter is added only under the same condition that appends its clause
				// below, so the two checks must stay in step.
				if (!string.IsNullOrWhiteSpace(numero)) cnn.MySqlCommande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = $"{numero}%";
				if (!string.IsNullOrWhiteSpace(licenseacomba)) cnn.MySqlCommande.Parameters.Add("@licenseacomba", MySqlConnector.MySqlDbType.String).Value = $"{licenseacomba}%";
				if (!string.IsNullOrWhiteSpace(surfid)) cnn.MySqlCommande.Parameters.Add("@surfid", MySqlConnector.MySqlDbType.String).Value = $"{surfid}%";
				// Added on every call, but referenced only by the clause added when
				// incluresanslicence is false.
				cnn.MySqlCommande.Parameters.Add("@typemarchand", MySqlConnector.MySqlDbType.String).Value = (int)TypeMarchand.na;

				if (!string.IsNullOrWhiteSpace(numero))
					sSQL += "and c.numero like @num ";

				if (!string.IsNullOrWhiteSpace(licenseacomba))
					sSQL += "and ifnull(cr.numero_acomba,'') like @licenseacomba ";

				if (!string.IsNullOrWhiteSpace(surfid))
					sSQL += "and c.idclient like @surfid ";

				// This leaves out clients with no client_s_regroupement row as well as those whose
				// type_client equals na.
				if (!incluresanslicence)
					sSQL += "and cr.idclient is not null and cr.type_client != @typemarchand ";

				if (!string.IsNullOrWhiteSpace(tri))
				{
					// Example: "bois franc" gives @tri0 = %bois% and @tri1 = %franc%, and the sort
					// key must contain both words. Apostrophes are replaced by spaces before the
					// wildcards are added.
					string[] sFiltres = tri.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < sFiltres.Length; i++)
					{
						sSQL += $" and (c.cle_tri like @tri{i}) "; // Ajoute des filtres supplémentaires
						cnn.MySqlCommande.Parameters.Add($"@tri{i}", MySqlConnector.MySqlDbType.String).Value = $"%{sFiltres[i].Replace('\'', ' ')}%";
					}
				}
				sSQL += $" and c.actif = 1 ";

				// Nom and Adresse are aliases computed in the select list, which MySQL lets HAVING
				// reference but not WHERE. "having 1 = 1" lets each word below start with "and".
				if (!string.IsNullOrWhiteSpace(nom) || !string.IsNullOrWhiteSpace(adr))
					sSQL += "having 1 = 1 ";

				if (!string.IsNullOrWhiteSpace(nom)) {
					string[] sFiltres = nom.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < sFiltres.Length; i++)
					{
						sSQL += $"and Nom like @nom{i} ";
						cnn.MySqlCommande.Parameters.Add($"@nom{i}", MySqlConnector.MySqlDbType.String).Value = $"%{sFiltres[i].Replace('\'', ' ')}%";
					}
				}

				if (!string.IsNullOrWhiteSpace(adr))
				{
					string[] sFiltres = adr.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < sFiltres.Length; i++)
					{
						sSQL += $"and Adresse like @adr{i} ";
						cnn.MySqlCommande.Parameters.Add($"@adr{i}", MySqlConnector.MySqlDbType.String).Value = $"%{sFiltres[i].Replace('\'', ' ')}%";
					}
				}
				sSQL += " limit 500;";
				cnn.MySqlCommande.CommandText = sSQL;
				cnn.MySqlCommande.Connection.Open();
				var mys = cnn.MySqlCommande.ExecuteReader();

				List<Marchand> lstMarchands = new List<Marchand>();
				while (mys.Read())
				{
					// Column 5 is type_client and column 6 is the Acomba number, hence the swapped
					// reader indexes. The surf id argument is the idclient again.
					Marchand m = new Marchand(mys.GetInt32(0), mys.GetString(1), mys.GetString(2), mys.GetString(3), mys.GetString(4), mys.GetString(6), Convert.ToString(mys.GetInt32(0)), (Marchand.TypeMarchand)mys.GetInt16(5), selectAll);

					// When a client id is in progress, only that client is selected. Otherwise,
					// with both lists supplied, the supplier check below decides; in any other
					// case selectAll stands.
					if (idclientencours > 0 && m.IdClient == idclientencours) m.Selectionne = true;
					else if (idclientencours > 0) m.Selectionne = false;
					else if (lstNumFourns != null && lstFournNonSynchro != null)
					{
						bool bSelect = false;
						// The merchant is selected as soon as one supplier number has no
						// non-synchronised entry for it. Example: numbers {"A","B"} with only
						// (client 5, "A") listed selects client 5 through "B". An empty number
						// list leaves it unselected.
						foreach (string numFourn in lstNumFourns)
						{
							if (lstFournNonSynchro.Find(n => n.IdClient == m.IdClient && n.NumeroFournisseur == numFourn) == null)
							{
								bSelect = true;
								break;
							}
						}
						m.Selectionne = bSelect;
					}

					if (m.Type != TypeMarchand.rensatix) m.RensatixID = string.Empty;
					if (m.Type != TypeMarchand.acomba) m.AcombaLicense = string.Empty;

					lstMarchands.Add(m);
				}
				cnn.MySqlCommande.Connection.Close();
				// Clearing the parameters lets the command be reused without leftover @num, @tri0
				// and similar names.
				cnn.MySqlCommande.Parameters.Clear();

				return lstMarchands;
			}
		}

		public enum TypeMarchand { na, rensatix, acomba };
	}
}
