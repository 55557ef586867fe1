/*
 * Throws a group of child shards apart once, on the first Update after creation, and then waits
 * for the children to disappear. setData has to run before that first frame, because the launch
 * reads the stored ranges, colour and velocity; any field left unset stays zero. On launch it
 * plays the clip once, if one is set. Each child then gets the colour, the shared velocity and a
 * random torque whose sign is random. Each child also gets an impulse along its own direction from
 * getArrPointsToImpuls. Every later frame only checks the child count and destroys this object
 * when no children are left.
 */
using UnityEngine;

public class ClassOskolkiMasloAll : MonoBehaviour {


    bool isStartImpuls = false;
    Vector2 rangeImp;
    Vector2 rangeRot;
    Color matColor;
    Vector2 velocity;
    /// <summary>
    /// These values are only read during the launch on the first Update, so calling this later does
    /// not affect a launch that has already happened.
    /// </summary>
    public void setData(Vector2 rangeImp_, Vector2 rangeRot_, Color matColor_, Vector2 velocity_)
    {
        rangeImp = rangeImp_;
        rangeRot = rangeRot_;
        matColor = matColor_;
        velocity = velocity_;
    }
    public AudioClip soundMaslo;
    AudioSource audioSours;
	void Update () {
        // This guard makes the launch block run exactly once per object, including the AudioSource
        // that is added to it.
        if (!isStartImpuls) {
            isStartImpuls = true;
            audioSours = base.gameObject.AddComponent<AudioSource>();
            if (soundMaslo != null)
            {
                Sound.Play(audioSours, soundMaslo, 0.5f, false, false, true);
            }
            Vector2 pos;

            Vector2[] arrPos = getArrPointsToImpuls();

            int c = 0;
            // The children are visited in hierarchy order, and arrPos has exactly childCount
            // entries, so index c stays in range.
            foreach (Transform child in transform) {
                pos = arrPos[c];
                child.gameObject.GetComponent<SpriteRenderer>().material.color = matColor;

                var body = child.gameObject.GetComponent<Rigidbody2D>();
                body.WakeUp();
                body.velocity = velocity;
                var floatRotate = Random.Range(rangeRot.x, rangeRot.y);
                // The integer overload returns 1 to 9, so the values 6 to 9 flip the torque. That
                // gives a 4 in 9 chance of negative spin.
                if (Random.Range(1, 10) > 5) {
                    floatRotate = -floatRotate;
                }
                body.AddTorque(floatRotate);
                // Because the impulse is multiplied by mass, every shard gets the same change in
                // velocity for a given roll. That change is about 5 × the random value × 0.8,
                // since each direction vector has length r = 5.
                body.AddForce(pos * body.mass * Random.Range(rangeImp.x, rangeImp.y)*0.8f, ForceMode2D.Impulse);
                body.angularDrag = 1.2f;
                c++;
            }
        }
        if (this.transform.childCount == 0) {
            Destroy(base.gameObject);
        }
	}

    /// <summary>
    /// Получаем направляющие векторы для каждого осколка - не очень красиво, но расчетно быстрее
    /// </summary>
    Vector2[] getArrPointsToImpuls() {
        // The method spaces count points over half a circle: n = 2·count angles, each 2π/n apart,
        // using indices 0 to count−1. Each angle is offset by deg, and y is negated. It writes the
        // upper index range n/4 to n/2−1 first and then 0 to n/4−1. For count = 3: n = 6, the
        // first loop writes i = 1, 2 and the second writes i = 0, so 3 entries. Because n is even,
        // the two loops always fill exactly count slots.
        int count = transform.childCount;
        Vector2[] arrPos = new Vector2[count];
        float fullCircle = Mathf.PI * 2; 
        int n = count*2; //число углов
        int i = 0;
        float xx, yy;
        float deg = 3.2f;
        float r = 5f; //расстояние до центра
        int c = 0;
        i = n/4;
        for (; i < n/2; i++) //последовательно вычисляем координаты точек вершин
        {
            xx = r * Mathf.Cos(fullCircle * i / n + deg);
            yy = -r * Mathf.Sin(fullCircle * i / n + deg);
            arrPos[c++] = new Vector2(xx, yy); //запихиваем точки вершин в массив
        }
        for (i = 0; i < n/4; i++) //последовательно вычисляем координаты точек вершин
        {
            xx = r * Mathf.Cos(fullCircle * i / n + deg);
            yy = -r * Mathf.Sin(fullCircle * i / n + deg);
            arrPos[c++] = new Vector2(xx, yy); //запихиваем точки вершин в массив
        }
        return arrPos;
    }
   
}
