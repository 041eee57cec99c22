/*
 * A reference-type wrapper around a Vector3 whose component setters rebuild the whole vector. It
 * is used with an object initializer to replace a single component, as ContagiousPerson does with
 * Y.
 */
using UnityEngine;

public class NEWVector3
{
    private Vector3 vector3 = new Vector3();
    public float X
    {
        get
        {
            return vector3.x;
        }
        set
        {
            // Each setter reads the other two components through their getters before replacing
            // the vector, so only the named component changes.
            vector3 = new Vector3(value, Y, Z);
        }
    }
    public float Y
    {
        get
        {
            return vector3.y;
        }
        set
        {
            vector3 = new Vector3(X, value, Z);
        }
    }
    public float Z
    {
        get
        {
            return vector3.z;
        }
        set
        {
            vector3 = new Vector3(X, Y, value);
        }
    }
    public NEWVector3(float x, float y, float z) : this(new Vector3(x, y, z))
    {

    }

    public Vector3 NormalVector3
    {
        get
        {
            return vector3;
        }
    }

    public NEWVector3(Vector3 v)
    {
        vector3 = v;
    }

    /// <summary>
    /// Both operators build a new wrapper from the combined vectors.
    /// </summary>
    public static NEWVector3 operator+(NEWVector3 v1, NEWVector3 v2)
    {
        return new NEWVector3(v1.vector3 + v2.vector3);
    }
    
    public static NEWVector3 operator-(NEWVector3 v1, NEWVector3 v2)
    {
        return new NEWVector3(v1.vector3 - v2.vector3);
    }
}
