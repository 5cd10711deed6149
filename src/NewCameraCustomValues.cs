/*
 * Inspector data for up to five rectangular X/Z areas, each paired with custom X and Z values.
 * Sets two to four also have Y values. Every area bound defaults to -20, with start equal to end,
 * so an untouched area has zero width. The class holds data only.
 */
using UnityEngine;

public class NewCameraCustomValues : MonoBehaviour
{

    public float customXAreaStart = -20;
    public float customXAreaEnd = -20;

    public float customZAreaStart = -20;
    public float customZAreaEnd = -20;


    /// <summary>
    /// X and Z values paired with the first area.
    /// </summary>
    public float customX;
    public float customZ;


    public float customXAreaStart2 = -20;
    public float customXAreaEnd2 = -20;

    public float customZAreaStart2 = -20;
    public float customZAreaEnd2 = -20;


    public float customX2;
    public float customZ2;


    public float customXAreaStart3 = -20;
    public float customXAreaEnd3 = -20;

    public float customZAreaStart3 = -20;
    public float customZAreaEnd3 = -20;


    public float customX3;
    public float customZ3;



    public float customXAreaStart4 = -20;
    public float customXAreaEnd4 = -20;

    public float customZAreaStart4 = -20;
    public float customZAreaEnd4 = -20;


    public float customX4;
    public float customZ4;


    public float customXAreaStart5 = -20;
    public float customXAreaEnd5 = -20;

    public float customZAreaStart5 = -20;
    public float customZAreaEnd5 = -20;


    public float customX5;
    public float customZ5;

    /// <summary>
    /// Y values exist only for sets two, three and four, and each defaults to 12.
    /// </summary>
    public float customY3 = 12f;
    public float customY2 = 12f;
    public float customY4 = 12f;

}
