using Sydelio.Common;

/// <summary>
/// Applies the remote config to RemoteConfigExtra. No config server is reached here, so the values
/// stay at their defaults: no sale.
/// </summary>
public class ConfigByFireBase : MonoService<ConfigByFireBase>
{
    public static bool IsShowUSADependence;

    public override void OnAwake()
    {
        SetData();
    }

    public void SetData()
    {
        RemoteConfigExtra.IsHasSale = RemoteConfigExtra.SaleCoin != string.Empty || RemoteConfigExtra.SaleGem != string.Empty;
        RemoteConfigExtra.RemoteFetched = true;
    }
}
