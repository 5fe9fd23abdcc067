
// Устанавливает точку позиций (линии), с которых пытаемся атаковать
[InspectorName("Range/Set Range in lines")]
public class RangeSetEvent : StatChangeEvent<RangeSetEvent>
{	
}
