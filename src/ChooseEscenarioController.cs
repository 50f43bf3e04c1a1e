using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds references for the scenario screen; this class defines no behaviour.
/// </summary>
public class ChooseEscenarioController : MonoBehaviour
{

    public Canvas main;

    public Canvas loadingGame;

    public Canvas chooseEscenario;

    //Boton para seleccionar la Nave
    public Button btnNave;

    // Boton para seleccionar la Playa
    public Button btnPlaya;

    public Button btnBack;
}
