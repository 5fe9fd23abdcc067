/*
 * Lets a type supply its own control editor through GetEditor.
 */
namespace FullInspector {
    public interface tkCustomEditor {
        tkControlEditor GetEditor();
    }
}
