
// Устанавливает точку позиций (линии), с которых пытаемся атаковать
[InspectorName("Range/Set Range in lines (self)")]
public class RangeSetSelfEvent : StatChangeEvent<RangeSetSelfEvent>
{	
}
