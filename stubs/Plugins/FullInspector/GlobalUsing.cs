// Stand-in for FullInspector: the game names its inspector attributes ([InspectorName], [InspectorShowIf], ...)
// in many files that import no namespace for them, as if FullInspector were imported everywhere; so it is.
global using FullInspector;
