/*
 * Handles clicks on cells of the statistics report preview, each of which opens a second report
 * listing the clients behind that cell. Every handler opens a Connexion, runs a query through its
 * MySqlCommande, and, when the PourFacturationAnnuelle member is set, drops the clients not
 * billable for the year held in the year member. It then titles a ReportHeader in upper case,
 * builds an XtraListeClients2 and shows it in a frmPrint window. The with/without handlers run two
 * queries and merge two reports into one. Two handlers read an enum value from the clicked brick's
 * Tag; the others take no input from the click.
 */
#region

using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using RENSATIX.Entites;

#endregion

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraStatistique2 : XtraReport
    {
        /// <summary>
        /// Assigns the same value on every mouse move, so repeated calls over one brick leave it
        /// unchanged; the value is only a marker and is not read anywhere in these handlers.
        /// </summary>
        private void PreviewMouseMove(object sender, PreviewMouseEventArgs e )
        {
			e.Brick.Url = "URLS";  // without setting the URL, it will not be underlined in the output document
        }

        /// <summary>
        /// Lists the clients of one grouping, with the grouping chosen by the number stored in the
        /// clicked brick's Tag.
        /// </summary>
        private void PreviewClickRegroupement(object sender, PreviewMouseEventArgs e )
        {
			// Convert.ToInt32 turns a null Tag into 0 and parses a string Tag, throwing
			// FormatException if it is not numeric; the enum cast does not check the range, so an
			// undefined number passes through to the query unchanged.
			Comptabilite.Client.ControleRensatix.Regroupement regroupement = (Comptabilite.Client.ControleRensatix.Regroupement)Convert.ToInt32(e.Brick.Tag);

			using (Connexion ConnectionUnique = new Connexion(true))
			{
				// The connection must be open before the query, because the query method receives
				// the command and not a connection string.
				ConnectionUnique.MySqlCommande.Connection.Open();

				// The result is used as a List, because RemoveAll below edits it in place.
				var listeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsParRegroupement(ConnectionUnique.MySqlCommande, regroupement);

				// When off, the report shows every client the query returned, whatever its go-live
				// date.
				if ( PourFacturationAnnuelle )
				{
					// Keeps a client if its go-live date is on or before January 1 of year, or if
					// ForcerFacturationAnnuelle is set. A go-live on January 1 itself is kept,
					// because the test is <=. One on January 2 is removed unless forced, and a
					// client with no go-live date is also removed unless forced. .Date drops the
					// time, so a go-live late on January 1 still counts.
					listeClients.RemoveAll( c => !(c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date) && !c.ForcerFacturationAnnuelle );
                }
               
                // A new header for each click, so titles from earlier clicks never carry over.
                ReportHeader header = new ReportHeader();

                // ToUpper uses the current culture and also uppercases accented letters in the
                // grouping label.
                header.Title = ("Clients " + Comptabilite.Client.ControleRensatix.RegroupementToString(regroupement)).ToUpper();

                // The third argument is false for every single-list report in this class; only the
                // second report of a merged pair gets true.
                XtraListeClients2 clients = new XtraListeClients2( header, listeClients, false );
                // The document is generated before the viewer is built, so the form receives a
                // report whose pages already exist.
                clients.CreateDocument();
                frmPrint Print = new frmPrint(clients);
                Print.Show();

				// Reached only if nothing above throws; if something does, cleanup rests on the
				// using block disposing the Connexion.
				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same path as the grouping handler, but the Tag holds a payment terminal type and the
		/// query selects the clients using it.
		/// </summary>
		private void PreviewClickTerminalPaiement(object sender, PreviewMouseEventArgs e)
		{
			// A missing Tag converts to 0, so it selects whichever terminal type has the value
			// zero, not an error.
			TerminalPaiement.Type typeTerminal = (TerminalPaiement.Type)Convert.ToInt32(e.Brick.Tag);

			using (Connexion ConnectionUnique = new Connexion(true))
			{
				ConnectionUnique.MySqlCommande.Connection.Open();

				var listeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsParTerminalPaiement(ConnectionUnique.MySqlCommande, typeTerminal);

				if ( PourFacturationAnnuelle )
				{
					// The DateTime for January 1 is rebuilt for each client tested; with an empty
					// list it is never built, so an invalid year only throws when there are
					// clients.
					listeClients.RemoveAll( c => !(c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date) && !c.ForcerFacturationAnnuelle);
                }

                ReportHeader header = new ReportHeader();

                // The title comes from the terminal type's text, with "Terminal " in front, then
                // uppercased as a whole.
                header.Title = ("Terminal " + TerminalPaiement.GetTypeTerminalToString(typeTerminal)).ToUpper();

                XtraListeClients2 clients = new XtraListeClients2( header, listeClients, false );
                clients.CreateDocument();
                frmPrint Print = new frmPrint(clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Ignores the brick and its Tag; it always lists every client the unfiltered query
		/// returns.
		/// </summary>
		private void cellClientTotal_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				// Unlike the category handlers, this query takes only the command, with no
				// selector.
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClients( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					// An empty result is not treated specially; the report is still generated and
					// shown with no client rows.
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                // The same title and query as cellLicTotal_PreviewClick, so an edit to one handler
                // does not reach the other.
                header.Title = ("Liste des clients").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Lists only the retail clients, using the shared open-filter-print sequence.
		/// </summary>
		private void cellDetaillant_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsDetaillant( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                // ToUpper turns the accented "é" into "É" in the displayed title.
                header.Title = ("Liste des clients détaillant").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Lists the distributor clients; the shape matches the retail handler, and only the query
		/// and the title differ.
		/// </summary>
		private void cellDistributeur_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsDistributeur( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                header.Title = ("Liste des clients distributeur").ToUpper();

                // The false flag keeps this report consistent with the other single-list reports.
                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients,false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Lists the clients holding the proprietary licence type.
		/// </summary>
		private void cellLicProprietaire_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsProprietaire( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                // The accented letter in "propriétaire" is uppercased along with the rest of the
                // title.
                header.Title = ("Liste des clients avec licences propriétaire").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}
		/// <summary>
		/// Lists the clients holding the complete licence type.
		/// </summary>
		private void cellLicComplete_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsComplete( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                header.Title = ("Liste des clients avec licences complète").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Lists the clients holding the lite licence type.
		/// </summary>
		private void cellLicLite_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsLite( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                header.Title = ("Liste des clients avec licences lite").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Lists the clients holding the nomade licence type.
		/// </summary>
		private void cellLicNomade_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsNomade( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                header.Title = ("Liste des clients avec licences nomade").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Produces the same report as cellClientTotal_PreviewClick: same query, filter and title.
		/// </summary>
		private void cellLicTotal_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClients( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClients.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
                }

                ReportHeader header = new ReportHeader();

                header.Title = ("Liste des clients").ToUpper();

                XtraListeClients2 Clients = new XtraListeClients2( header, ListeClients, false );
                Clients.CreateDocument();
                frmPrint Print = new frmPrint(Clients);
                Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Builds one preview with two sections, the clients with CRM followed by the clients
		/// without, from two queries.
		/// </summary>
		private void cellCRM_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				// Both queries run one after the other on the same open command, so the connection
				// stays open for both.
				var ListeClientsAvecCRM = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecCRM( ConnectionUnique.MySqlCommande );
				var ListeClientsSansCRM = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansCRM( ConnectionUnique.MySqlCommande );

				// The same billing rule is applied to each list separately, so both sections cover
				// the same set of billable clients.
				if ( PourFacturationAnnuelle )
				{
					ListeClientsAvecCRM.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansCRM.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                // Each section gets its own header object, so each keeps its own title.
                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                header1.Title = ("Clients avec CRM").ToUpper();
                header2.Title = ("Clients sans CRM").ToUpper();



                // The first section passes false and the second passes true; the flag is handed to
                // XtraListeClients2 unchanged and is not read here.
                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecCRM, false );
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansCRM, true );
				// Both sections are generated before the merge object is built, and the merge then
				// generates its own document before it is shown.
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same two-section layout as the CRM handler, split on whether the client has truck
		/// inventory.
		/// </summary>
		private void cellInventaireCamion_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClientsAvecInventaireCamion = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecInventaireCamion( ConnectionUnique.MySqlCommande );
				var ListeClientsSansInventaireCamion = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansInventaireCamion( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					// An unforced client with no go-live date is removed from both sections
					// whenever the annual flag is on.
					ListeClientsAvecInventaireCamion.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansInventaireCamion.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                header1.Title = ("Clients avec inventaire camion").ToUpper();
                header2.Title = ("Clients sans inventaire camion").ToUpper();



                // The order of the arguments to XtraMergeReports below sets the section order:
                // "with" first, "without" second.
                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecInventaireCamion,  false );
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansInventaireCamion, true );
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same two-section layout, split on whether the client has POS.
		/// </summary>
		private void cellPOS_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClientsAvecPOS = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecPOS( ConnectionUnique.MySqlCommande );
				var ListeClientsSansPOS = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansPOS( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					// Each list is filtered on its own, so a client dropped from one section does
					// not move to the other.
					ListeClientsAvecPOS.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansPOS.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                header1.Title = ("Clients avec POS").ToUpper();
                header2.Title = ("Clients sans POS").ToUpper();



                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecPOS, false );
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansPOS, true );
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same two-section layout, split on whether the client uses Easypost.
		/// </summary>
		private void cellEasypost_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClientsAvecEasypost = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecEasypost( ConnectionUnique.MySqlCommande );
				var ListeClientsSansEasypost = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansEasypost( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClientsAvecEasypost.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansEasypost.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                header1.Title = ("Clients avec Easypost").ToUpper();
                header2.Title = ("Clients sans Easypost").ToUpper();



                // Only the second report gets true, as in every other merged pair.
                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecEasypost, false );
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansEasypost, true );
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same two-section layout, split on access to the supplier catalogue.
		/// </summary>
		private void cellAccesCatalogue_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClientsAvecAccesCatalogue = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecAccesCatalogue( ConnectionUnique.MySqlCommande );
				var ListeClientsSansAccesCatalogue = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansAccesCatalogue( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClientsAvecAccesCatalogue.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansAccesCatalogue.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                // Both titles are uppercased whole, including the accented "accès".
                header1.Title = ("Clients avec accès au catalogue des fournisseurs").ToUpper();
                header2.Title = ("Clients sans accès au catalogue des fournisseurs").ToUpper();



                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecAccesCatalogue, false );
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansAccesCatalogue, true );
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Same two-section layout, split on whether the client shares its product catalogue.
		/// </summary>
		private void cellDistribueCatalogue_PreviewClick( object sender, PreviewMouseEventArgs e )
		{
			using ( Connexion ConnectionUnique = new Connexion(true) )
			{
				ConnectionUnique.MySqlCommande.Connection.Open();
				var ListeClientsAvecDistributionCatalogue = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecDistributionCatalogue( ConnectionUnique.MySqlCommande );
				var ListeClientsSansDistributionCatalogue = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansDistributionCatalogue( ConnectionUnique.MySqlCommande );

				if ( PourFacturationAnnuelle )
				{
					ListeClientsAvecDistributionCatalogue.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
					ListeClientsSansDistributionCatalogue.RemoveAll( c => !( c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime( year, 1, 1 ).Date ) && !c.ForcerFacturationAnnuelle );
				}

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                // The two titles differ only by the negation, so the sections can be told apart in
                // the merged output.
                header1.Title = ("Clients qui partagent leur catalogue de produits").ToUpper();
                header2.Title = ("Clients qui ne partagent pas leur catalogue de produits").ToUpper();



                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecDistributionCatalogue, false);
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansDistributionCatalogue, true);
				Clients1.CreateDocument();
				Clients2.CreateDocument();
				XtraMergeReports Merge = new XtraMergeReports( Clients1, Clients2 );
				Merge.CreateDocument();
				frmPrint Print = new frmPrint( Merge );
				Print.Show();

				ConnectionUnique.MySqlCommande.Connection.Close();
			}
		}

        /// <summary>
        /// Same two-section layout as the other with/without handlers, split on whether the client
        /// uses Shopify.
        /// </summary>
        private void cellShopify_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            using (Connexion ConnectionUnique = new Connexion(true))
            {
                ConnectionUnique.MySqlCommande.Connection.Open();
                var ListeClientsAvecShopify = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopify(ConnectionUnique.MySqlCommande);
                var ListeClientsSansShopify = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansShopify(ConnectionUnique.MySqlCommande);

                if (PourFacturationAnnuelle)
                {
                    // As in every other handler, forced clients stay whatever their go-live date.
                    ListeClientsAvecShopify.RemoveAll(c => !(c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle);
                    ListeClientsSansShopify.RemoveAll(c => !(c.GoLive.HasValue && c.GoLive.Value.Date <= new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle);
                }

                ReportHeader header1 = new ReportHeader();
                ReportHeader header2 = new ReportHeader();

                header1.Title = ("Clients avec Shopify").ToUpper();
                header2.Title = ("Clients sans Shopify").ToUpper();



                XtraListeClients2 Clients1 = new XtraListeClients2(header1, ListeClientsAvecShopify, false);
                XtraListeClients2 Clients2 = new XtraListeClients2(header2, ListeClientsSansShopify, true);
                Clients1.CreateDocument();
                Clients2.CreateDocument();
                // The merged report, not either section, is the one passed to the viewer.
                XtraMergeReports Merge = new XtraMergeReports(Clients1, Clients2);
                Merge.CreateDocument();
                frmPrint Print = new frmPrint(Merge);
                Print.Show();

                // The connection is closed only after both queries, both sections and the merge
                // have been built.
                ConnectionUnique.MySqlCommande.Connection.Close();
            }
        }
    }
}
