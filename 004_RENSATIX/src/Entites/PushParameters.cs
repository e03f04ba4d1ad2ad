// Stand-in for the maker's push-notification parameter types (not served): the values Notification posts as JSON to the push API, in the order given.
namespace RENSATIX.Entites
{
    public class PushParameter<T1>
    {
        public T1 Param1 { get; set; }
        public PushParameter(T1 param1) { Param1 = param1; }
    }

    public class PushParameters<T1, T2, T3, T4, T5, T6, T7, T8, T9>
    {
        public T1 Param1 { get; set; }
        public T2 Param2 { get; set; }
        public T3 Param3 { get; set; }
        public T4 Param4 { get; set; }
        public T5 Param5 { get; set; }
        public T6 Param6 { get; set; }
        public T7 Param7 { get; set; }
        public T8 Param8 { get; set; }
        public T9 Param9 { get; set; }
        public PushParameters(T1 param1, T2 param2, T3 param3, T4 param4, T5 param5, T6 param6, T7 param7, T8 param8, T9 param9)
        {
            Param1 = param1; Param2 = param2; Param3 = param3; Param4 = param4; Param5 = param5; Param6 = param6; Param7 = param7; Param8 = param8; Param9 = param9;
        }
    }
}
