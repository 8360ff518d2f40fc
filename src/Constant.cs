/*
 * Holds names that other scripts pass to GameObject.Find and transform.Find, plus animation names.
 * A lookup succeeds only when the value matches the scene object's name exactly, so what must
 * match is the string value, not the field name. The fields are static but not readonly, so code
 * can reassign them at runtime.
 */
using UnityEngine;
public class Constant {
    public static string BasketNone = "None";
    public static string BasketDestroyed = "BasketDestroyed";
    /// <summary>
    /// CameraController finds this object every frame and reads its net and net centre through the
    /// names below.
    /// </summary>
    public static string BasketSelectName = "Basket Selected";
    public static string  BasketTargetName = "Basket Target";
    public static string Objname_Hoop1 = "Hoop1";
    public static string Objname_Hoop2 = "Hoop2";
    public static string Objname_Ball = "Ball";
    /// <summary>
    /// Has the same value as Objname_MainCamera, so both find the same object.
    /// </summary>
    public static string Objname_Camera = "Main Camera";
    public static string Objname_MainCamera = "Main Camera";
    public static string Objname_LeftBorder = "LeftBorder";
    public static string Objname_RightBorder = "RightBorder";
    public static string Objname_CenterLeft = "CenterLeft";
    public static string Objname_CenterRight = "CenterRight";
    public static string Objname_Basket1 = "Basket1";
    public static string Objname_Basket2 = "Basket2";
    public static string Objname_Basket_Clone = "Basket(Clone)";
    public static string Scripname_CameraController = "CameraController";
    public static string Objname_Shields = "Shields";
    public static string Objname_SmallCircle = "SmallCircle";
    public static string Objname_BigCircle = "BigCircle";
    public static string Objname_Perfect = "Perfect";
    /// <summary>
    /// The lookup uses this string value exactly as written.
    /// </summary>
    public static string Objname_NetContainer = "NetContrainer";
    public static string Objname_Net = "Net";
    public static string AnimName_PingAnimate = "PingAnimate";
    public static string Objname_Circle = "Circle";
    public static string Animname_CircleAnimate = "CircleAnim";
    public static string Objname_NetCenter = "NetCenter";
    public static string Objname_Score = "Score";
    public static string Objname_Star = "Star";
    public static string Objname_BigScore = "BigScoreText";
    /// <summary>
    /// Used as the name of the object that carries the GameManager component.
    /// </summary>
    public static string SC_GameManager = "GameManager";
    public static string SC_ScoreManager = "ScoreManager";

}
