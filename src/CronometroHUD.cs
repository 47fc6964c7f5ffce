/*
 * Draws a circular countdown clock with IMGUI from the percentage in relogio: a background, a
 * sweep made from two slice textures rotated about the clock's centre, then an outline and a
 * highlight. Green and blue of the sweep colour follow the percentage, so it shifts toward red as
 * time runs out, and at 30 or below its alpha pulses. The rotation is applied to GUI.matrix and
 * restored before the unrotated pieces are drawn.
 */
using UnityEngine;

public class CronometroHUD : MonoBehaviour
{
    [System.Serializable]
    public class cronometro
    {
        public Texture2D fatiaDir;
        public Texture2D fatiaEsq;

        public Texture2D fundo;
        public Texture2D mascaraDireita;

        public Texture2D brilho;
        public Texture2D terminado;
        public Texture2D contorno;

        public float porcentagem = 100;
    }
    public cronometro relogio;
    cronometro skinRelogio;
    float corAlpha = 1;

    public Rect clockRect = new Rect(0, 0, 64, 64);

    public Vector2 offsetBG;

    public bool ativo = true;



    void OnGUI()
    {
        if (!ativo) return;
        // Pivot is the centre of clockRect, shifted one pixel left; e.g. a 64×64 rect at the
        // origin gives (31, 32).
        Vector2 posicao = new Vector2(clockRect.x + clockRect.width / 2 - 1, clockRect.y + clockRect.height / 2);

        Matrix4x4 matrizOriginal = GUI.matrix;

        skinRelogio = relogio;

        // Percentage mapped to degrees, e.g. 75 gives 270.
        float dir = ((skinRelogio.porcentagem / 100) * 360);

        // Below half, the left slice is rotated instead, by an extra 180 degrees, and covered by
        // the right mask; e.g. 25 gives dir 90 and a rotation of -270.
        bool menor = skinRelogio.porcentagem < 50;

        if (skinRelogio.porcentagem <= 30)
        {
            // |cos(14t)| repeats every π/14 seconds, about 0.22, giving a fast blink.
            corAlpha = Mathf.Abs(Mathf.Cos(Time.time * 14));
        }
        else
        {
            corAlpha = 1;
        }

        // Background is drawn at the texture's own size, shifted up and left by offsetBG.
        GUI.DrawTexture(new Rect(clockRect.x - offsetBG.x, clockRect.y - offsetBG.y, skinRelogio.fundo.width, skinRelogio.fundo.height), skinRelogio.fundo);

        Color Cor = new Color(3, (skinRelogio.porcentagem) / 100, (skinRelogio.porcentagem) / 100, corAlpha);
        GUI.color = Cor;

        if (menor)
        {
            GUI.color = Cor;
            GUIUtility.RotateAroundPivot(-dir - 180, posicao);
            GUI.DrawTexture(clockRect, skinRelogio.fatiaEsq);
            // Restoring the matrix first keeps the mask unrotated; skipping it would turn the mask
            // with the slice.
            GUI.matrix = matrizOriginal;
            GUI.color = Color.white;
            GUI.DrawTexture(clockRect, skinRelogio.mascaraDireita);
        }
        else
        {
            GUI.color = Cor;
            GUIUtility.RotateAroundPivot(-dir, posicao);
            GUI.DrawTexture(clockRect, skinRelogio.fatiaDir);
            GUI.matrix = matrizOriginal;
            GUI.DrawTexture(clockRect, skinRelogio.fatiaEsq);
        }



        GUI.color = Cor;
        GUI.DrawTexture(new Rect(clockRect.x - offsetBG.x, clockRect.y - offsetBG.y, skinRelogio.contorno.width, skinRelogio.contorno.height), skinRelogio.contorno);
        GUI.DrawTexture(new Rect(clockRect.x - offsetBG.x, clockRect.y - offsetBG.y, skinRelogio.brilho.width, skinRelogio.brilho.height), skinRelogio.brilho);
    }

}
