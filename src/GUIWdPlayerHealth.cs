using UnityEngine;

/// <summary>
/// Maps health onto one of the namesLifes sprites, from the first (empty) to the last (full).
/// </summary>
public class GUIWdPlayerHealth : MonoBehaviour {

     [Header("SALUD")]
    public UISprite imageneVida;

    public string[] namesLifes = new string[] { "bgLife_0", "bgLife_1", "bgLife_2", "bgLife_3", "bgLife_4", "bgLife_5", "bgLife_6", "bgLife_7", "bgLife_8", "bgLife_9", "bgLife_10" };
 

    void OnEnable() 
    {
        PlayerHealth.OnPlayerHealthChange += UpdateLife;
    }

    void OnDisable() 
    {
        PlayerHealth.OnPlayerHealthChange -= UpdateLife;
    }

    public void UpdateLife(float currentHealth, int startingHealth) 
    {
        if (currentHealth <= 0)
        {
            imageneVida.spriteName = namesLifes[0];
        }
        else if (currentHealth == startingHealth)
        {

            imageneVida.spriteName = namesLifes[namesLifes.Length - 1];
        }
        else
        {
            // With 100 starting health and 11 sprites, healthPerSprite is 10, so 47 health gives
            // index 4 ("bgLife_4").
            int healthPerSprite = startingHealth / (namesLifes.Length - 1);
            // Integer division; a startingHealth smaller than namesLifes.Length - 1 makes
            // healthPerSprite zero and this divides by zero.
            int spriteIndex = (int)currentHealth / healthPerSprite;


            // Health above the last tenth (an uneven startingHealth, or a heal past it) shows full.
            imageneVida.spriteName = namesLifes[Mathf.Min(spriteIndex, namesLifes.Length - 1)];

        }
        

    }
}
