/*
 * Holds the quantity delivered from one stock location for a transaction line.
 * Traiter.DeterminerStatut picks a progress status from a caller-supplied list by comparing the
 * completed, shipped and prepared quantities with qteLivreParVendeur.
 */
using System.Collections.Generic;

namespace Interfaces.Entites
{
    public class LivraisonLocalisation
    {
        public int IdLivraison { get; set; }
        public int IdDetailTransaction { get; set; }
        public int IdLocalisationStock { get; set; }
        public decimal QteLivree { get; set; }
        public string DetailCoupe { get; set; }
        public string Pieces { get; set; }
        public decimal Avant { get; set; }

        public class Traiter
        {
            /// <summary>
            /// Checks the completed quantity first, then shipped, then prepared. The first positive
            /// one decides, giving the full status when it reaches qteLivreParVendeur and the
            /// partial status otherwise. With a target of 10, completed 0, shipped 4 and prepared
            /// 10, the result is the Numero 7 entry, not the Numero 3 one. When no quantity is
            /// positive it returns the Numero 2 entry.
            /// </summary>
            public static TypeEntite DeterminerStatut(List<TypeEntite> statusInstallation, decimal qteLivreParVendeur, decimal qteReellePrepare, decimal qteReelleExpedie, decimal qteReelleComplete)
            {
                // Find yields the default value when the list has no entry with that Numero, and
                // the method can return that default.
                TypeEntite statutAssemblageReserver = statusInstallation.Find(s => s.Numero == 2);
                TypeEntite statutAssemble = statusInstallation.Find(s => s.Numero == 3);
                TypeEntite statutEnRouteChezClient = statusInstallation.Find(s => s.Numero == 4);
                TypeEntite statutPartiellementExpedie = statusInstallation.Find(s => s.Numero == 7);
                TypeEntite statutPartiellementPrepare = statusInstallation.Find(s => s.Numero == 8);
                TypeEntite statutComplete = statusInstallation.Find(s => s.Numero == 9);
                TypeEntite statutPartiellementComplete = statusInstallation.Find(s => s.Numero == 10);

                if(qteReelleComplete > 0 && qteReelleComplete >= qteLivreParVendeur)
                    return statutComplete;
                if(qteReelleComplete > 0)
                    return statutPartiellementComplete;

                if(qteReelleExpedie > 0 && qteReelleExpedie >= qteLivreParVendeur)
                    return statutEnRouteChezClient;
                if(qteReelleExpedie > 0)
                    return statutPartiellementExpedie;

                if(qteReellePrepare > 0 && qteReellePrepare >= qteLivreParVendeur)
                    return statutAssemble;
                if(qteReellePrepare > 0)
                    return statutPartiellementPrepare;

                return statutAssemblageReserver;
            }
        }
    }
}
