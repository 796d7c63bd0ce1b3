using Sydelio.Common;
using UnityEngine;

/// <summary>
/// Holds the remote config values of the game and applies them to RemoteConfigExtra.
/// </summary>
public class ConfigByFireBase : MonoService<ConfigByFireBase>
{
    public static bool IsShowUSADependence;

    [SerializeField] private string _saleCoin = string.Empty;
    [SerializeField] private string _saleGem = string.Empty;
    [SerializeField] private int _saleTitle = -1;
    [SerializeField] private string _saleChampionRunner = string.Empty;
    [SerializeField] private string _saleDarkJustice = string.Empty;
    [SerializeField] private string _saleTime = string.Empty;
    [SerializeField] private bool _isShowUSADependence;

    public override void OnAwake()
    {
        SetData();
    }

    public void SetData()
    {
        RemoteConfigExtra.SaleCoin = _saleCoin;
        RemoteConfigExtra.SaleGem = _saleGem;
        RemoteConfigExtra.IsHasSale = _saleCoin != string.Empty || _saleGem != string.Empty;
        RemoteConfigExtra.SaleTitle = _saleTitle;
        RemoteConfigExtra.SaleChampionRunner = _saleChampionRunner;
        RemoteConfigExtra.SaleDarkJustice = _saleDarkJustice;
        RemoteConfigExtra.SaleTime = _saleTime;
        IsShowUSADependence = _isShowUSADependence;
        RemoteConfigExtra.RemoteFetched = true;
    }
}
