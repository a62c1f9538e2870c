using UnityEngine;

/// <summary>
/// Fades the sprites of an object in or out, frame by frame.
/// </summary>
public static class GameObjectExtension
{
    public static void FadeOut(this GameObject obj, float time)
    {
        Fade(obj, 0.0f, time);
    }

    public static void FadeIn(this GameObject obj, float time)
    {
        Fade(obj, 1.0f, time);
    }

    private static void Fade(GameObject obj, float alpha, float time)
    {
        Fader fader = obj.GetComponent<Fader>() ?? obj.AddComponent<Fader>();
        fader.alpha = alpha;
        fader.speed = 1.0f / time;
    }
}

// moves the alpha of the object's sprites to alpha at speed a second
public class Fader : MonoBehaviour
{
    public float alpha = 1.0f;
    public float speed;

    private void Update()
    {
        foreach (tk2dSprite sprite in GetComponents<tk2dSprite>())
        {
            Color color = sprite.color;
            float step = speed * Time.deltaTime;
            color.a = color.a < alpha ? System.Math.Min(alpha, color.a + step) : System.Math.Max(alpha, color.a - step);
            sprite.color = color;
        }
    }
}
