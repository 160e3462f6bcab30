/*
 * Holds the rate-up animators and three digit sprites, and shows a number by setting each sprite
 * to "Number" plus one digit.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateUpAnimation : MonoBehaviour {
    [SerializeField]
    List<Animator> animators = new List<Animator>();

    [SerializeField]
    List<UISprite> numbers = new List<UISprite>();

    public List<Animator> GetRateUpAnimations() {
        return animators;
    }

    /// <summary>
    /// For example, 123 sets numbers[0] to Number3, numbers[1] to Number2 and numbers[2] to
    /// Number1; the list needs at least three sprites.
    /// </summary>
    public void SetPotentialRateUpValue(int value) {
        int num = value % 10; // 一の位
        int num2 = (value / 10) % 10; // 十の位
        int num3 = value / 100; // 百の位
        this.numbers[0].spriteName = "Number" + num.ToString();
        this.numbers[1].spriteName = "Number" + num2.ToString();
        this.numbers[2].spriteName = "Number" + num3.ToString();
    }
}
