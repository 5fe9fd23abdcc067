/// <summary>
/// Holds a value in an object and converts implicitly to that value.
/// </summary>
public class Ref<T> {
  public T value;
 
  public static implicit operator T(Ref<T> r) {
    return r.value;
  }
}
