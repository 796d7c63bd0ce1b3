using Firebase.RemoteConfig;
using Sydelio.Common;

/// <summary>
/// Applies the remote config to RemoteConfigExtra. A SaleTitle that is missing or not a number
/// means no ship pack sale.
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
        var config = FirebaseRemoteConfig.DefaultInstance;
        RemoteConfigExtra.SaleTitle = int.TryParse(config.GetValue("SaleTitle").StringValue, out var title) ? title : -1;
        RemoteConfigExtra.SaleCoin = config.GetValue("SaleCoin").StringValue;
        RemoteConfigExtra.SaleGem = config.GetValue("SaleGem").StringValue;
        RemoteConfigExtra.SaleChampionRunner = config.GetValue("SaleChampionRunner").StringValue;
        RemoteConfigExtra.SaleDarkJustice = config.GetValue("SaleDarkJustice").StringValue;
        RemoteConfigExtra.SaleTime = config.GetValue("SaleTime").StringValue;
        RemoteConfigExtra.IsHasSale = RemoteConfigExtra.SaleCoin != string.Empty || RemoteConfigExtra.SaleGem != string.Empty;
        RemoteConfigExtra.RemoteFetched = true;
    }
}
