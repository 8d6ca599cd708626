// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System;

namespace Utility.Mathematics
{
    // Seeded 2D simplex noise; Sample adds fractalLevels octaves (each twice the frequency, half the weight) into [0, 1].
    public class SimplexNoise
    {
        private static readonly float F2 = 0.5f * ((float)Math.Sqrt(3.0) - 1f);
        private static readonly float G2 = (3f - (float)Math.Sqrt(3.0)) / 6f;
        private static readonly (float x, float y)[] Gradients =
        {
            (1f, 1f), (-1f, 1f), (1f, -1f), (-1f, -1f), (1f, 0f), (-1f, 0f), (0f, 1f), (0f, -1f),
        };

        private readonly int[] m_perm = new int[512];

        public int fractalLevels = 1;

        public SimplexNoise(int seed)
        {
            var rnd = new System.Random(seed);
            for (int i = 0; i < 256; i++)
                m_perm[i] = i;
            for (int i = 255; i > 0; i--)
            {
                int j = rnd.Next(i + 1);
                (m_perm[i], m_perm[j]) = (m_perm[j], m_perm[i]);
            }
            for (int i = 0; i < 256; i++)
                m_perm[i + 256] = m_perm[i];
        }

        public float Sample(float x, float y)
        {
            float sum = 0f, weightSum = 0f, weight = 1f, frequency = 1f;
            for (int level = 0; level < Math.Max(1, fractalLevels); level++)
            {
                sum += weight * Noise(x * frequency, y * frequency);
                weightSum += weight;
                weight *= 0.5f;
                frequency *= 2f;
            }
            return Math.Min(1f, Math.Max(0f, (sum / weightSum + 1f) * 0.5f));
        }

        // Noise in about [-1, 1]: sum of the three corners of the skewed-grid triangle that holds the point.
        private float Noise(float x, float y)
        {
            float s = (x + y) * F2;
            int i = (int)Math.Floor(x + s);
            int j = (int)Math.Floor(y + s);
            float t = (i + j) * G2;
            float x0 = x - (i - t), y0 = y - (j - t);
            int i1 = x0 > y0 ? 1 : 0, j1 = 1 - i1;
            return Corner(i, j, x0, y0)
                + Corner(i + i1, j + j1, x0 - i1 + G2, y0 - j1 + G2)
                + Corner(i + 1, j + 1, x0 - 1f + 2f * G2, y0 - 1f + 2f * G2);
        }

        private float Corner(int i, int j, float dx, float dy)
        {
            float falloff = 0.5f - dx * dx - dy * dy;
            if (falloff <= 0f)
                return 0f;
            var g = Gradients[m_perm[(i & 255) + m_perm[j & 255]] & 7];
            falloff *= falloff;
            return 70f * falloff * falloff * (g.x * dx + g.y * dy);
        }
    }
}
