/*
 * Fits a detail object between two target points and uses it to carry a body into place.
 * guidingdetail turns the detail so its child markers pointA→pointB follow a target segment,
 * scales it to that segment's length and moves pointA onto the segment start.
 * guidingdetaillocalcootype2 does the same but measures positions in a marker's parent frame.
 * pereprilozhit fits the detail onto the body's own points, then parents the body to it and fits
 * it onto the destination points, so the body moves along. Start runs this once.
 */
using System;
using UnityEngine;

[Serializable]
public class multidetail : MonoBehaviour
{
    public Transform pointAgl;
    public Transform pointBgl;
    public Transform tableA;
    public Transform tableB;
    public Transform table;
    public Transform idcube;
    public Transform idcubemarker;
    public Transform detail;
    public Quaternion strtrot;
    public Quaternion idcubestrot;

    /// <summary>
    /// Turns by yaw, then pitch, both derived from the target segment. Example: a target offset of
    /// (0, 3, 4) gives yaw atan2(0, 4) = 0 degrees and pitch atan2(3, 4) ≈ 36.87 degrees. If pointA
    /// and pointB are 2 units apart and the target length is 5, the scale is multiplied by 2.5.
    /// </summary>
    public void guidingdetail(Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
    {
        Transform pointA = null;
        Transform pointB = null;
        float lengthinterface = 0;
        float lengthexternal = 0;
        Vector3 zbody = new Vector3();
        Vector3 xbd = new Vector3();
        Vector3 zbodyhor = new Vector3();
        pointA = detail1.Find("pointA");
        pointB = detail1.Find("pointB");
        float angdy, angdgl;
        angdy = 0;
        angdgl = 0;
        // формируем основные вектора
        var tmp = pointBouter - pointAouter;
        zbody = tmp;
        zbodyhor = tmp;
        lengthinterface = (pointB.position - pointA.position).magnitude;
        lengthexternal = zbody.magnitude;
        zbodyhor.y = 0;
        // xbd is horizontal and perpendicular to the segment's horizontal projection, and it
        // serves as the pitch axis; for (0, 3, 4) it is (-4, 0, 0).
        xbd.x = zbody.z * -1;
        xbd.y = 0;
        xbd.z = zbody.x;
        angdgl = Mathf.Atan2(zbody.x, zbody.z) * Mathf.Rad2Deg;
        angdy = Mathf.Atan2(zbody.y, zbodyhor.magnitude) * Mathf.Rad2Deg;
        // Resetting to the start rotation first makes the result independent of any earlier
        // fitting.
        detail1.rotation = startingrotations;
        detail1.RotateAround(pointAouter, Vector3.up, angdgl);
        detail1.RotateAround(pointAouter, xbd, angdy);
        detail1.localScale = detail1.localScale * (lengthexternal / lengthinterface);
        // The shift comes last, because rotating and scaling about pointAouter still move pointA
        // away from it.
        detail1.position += (pointAouter - pointA.position);
    }

    /// <summary>
    /// Moves spmarker onto each of the four points and reads its localPosition, which gives their
    /// coordinates in spmarker's parent frame. Angles and lengths come from those coordinates,
    /// while the rotations and the shift still use world points. spmarker is left at pointB's
    /// position.
    /// </summary>
    public void guidingdetaillocalcootype2(Transform spmarker, Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
    {
        Transform pointA = null;
        Transform pointB = null;
        float lengthinterface = 0;
        float lengthexternal = 0;
        Vector3 zbody = new Vector3();
        Vector3 xbd = new Vector3();
        Vector3 zbodyhor = new Vector3();
        pointA = detail1.Find("pointA");
        pointB = detail1.Find("pointB");
        float angdy, angdgl;
        angdy = 0;
        angdgl = 0;
        Vector3 pointAouterlocal = new Vector3();
        Vector3 pointBouterlocal = new Vector3();
        spmarker.position = pointBouter;
        pointBouterlocal = spmarker.localPosition;
        spmarker.position = pointAouter;
        pointAouterlocal = spmarker.localPosition;
        Vector3 pointAinnerlocal = new Vector3();
        spmarker.position = pointA.position;
        pointAinnerlocal = spmarker.localPosition;
        Vector3 pointBinnerlocal = new Vector3();
        spmarker.position = pointB.position;
        pointBinnerlocal = spmarker.localPosition;
        // формируем основные вектора
        var tmp = pointBouterlocal - pointAouterlocal;
        zbody = tmp;
        zbodyhor = tmp;
        lengthinterface = (pointBinnerlocal - pointAinnerlocal).magnitude;
        lengthexternal = zbody.magnitude;
        zbodyhor.y = 0;
        xbd.x = zbody.z * -1;
        xbd.y = 0;
        xbd.z = zbody.x;
        angdgl = Mathf.Atan2(zbody.x, zbody.z) * Mathf.Rad2Deg;
        angdy = Mathf.Atan2(zbody.y, zbodyhor.magnitude) * Mathf.Rad2Deg;
        detail1.localRotation = startingrotations;
        detail1.RotateAround(pointAouter, Vector3.up, angdgl);
        detail1.RotateAround(pointAouter, xbd, angdy);
        detail1.localScale = detail1.localScale * (lengthexternal / lengthinterface);
        detail1.position += (pointAouter - pointA.position);
    }
    /// <summary>
    /// Order matters. idcube rides on detail during the first fit, then is detached so that only
    /// bodyA rides on detail during the second fit; bodyA then gets its original parent back. The
    /// first fit uses the strtrot field, not detailstrot.
    /// </summary>
    public void pereprilozhit(Transform idcube, Quaternion idcubestrot, Transform idcubemarker, Transform detail, Quaternion detailstrot, Transform bodyA, Transform bodyApA, Transform bodyApB, Transform destA, Transform destB)
    {
        Transform bodyAofbodycontainer = null;
        
        bodyAofbodycontainer = bodyA.parent;
        idcube.parent = null;
        detail.parent = null;

        // корректируем локальный куб к нужному положению и масштабу
        idcube.rotation = idcubestrot;
        idcube.localScale = new Vector3(1, 1, 1);
        // корректируем детали.
        idcube.parent = detail;

        guidingdetail(detail, bodyApA.position, bodyApB.position, strtrot);
        // корректируем куб вставленный в локальный
        idcube.parent = null;

        // вставляем тело в модуль (вырез)
        bodyA.parent = detail;

        guidingdetaillocalcootype2(idcubemarker, detail, destA.position, destB.position, detailstrot);
        bodyA.parent = bodyAofbodycontainer;
        // снимаем детали и куб
        idcube.parent = null;
        detail.parent = null;

        // корректируем локальный куб к нужному положению и масштабу
        idcube.rotation = idcubestrot;
        idcube.localScale = new Vector3(1, 1, 1);
    }

    public void Start()
    {
        // Rotations are captured before anything moves, so both fits start from the scene's
        // initial pose.
        strtrot = detail.rotation;
        idcubestrot = idcube.rotation;

        pereprilozhit(idcube, idcubestrot, idcubemarker, detail,  strtrot, table, tableA, tableB, pointAgl, pointBgl);
    }

    public void Main()
    {
    }
} 
