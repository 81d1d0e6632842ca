// Stand-in for the MIDAS data-provider type library: the interop assembly made from a Windows COM
// DLL, which can't be had here. It declares only the interface that KnmMarcn implements, with the
// members and signatures that KnmMarcn gives them.
namespace Midas
{
    /// <summary>
    /// Data-provider interface that a COM client calls on the application server object.
    /// </summary>
    public interface IAppServer
    {
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData);
        object AS_DataRequest(string ProviderName, object Data);
        object AS_GetProviderNames();
        object AS_GetParams(string ProviderName, ref object OwnerData);
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
    }
}
