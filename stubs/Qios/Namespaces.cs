// Stand-in for Qios DevSuite (not served): namespaces the code imports.
namespace Qios.DevSuite.Components { }
namespace Qios.DevSuite.Components.Ribbon { }
