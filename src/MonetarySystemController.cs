/*
 * Adds salary to money once every countDownTime seconds of scaled time and shows both values; e.g.
 * salary 5 with countDownTime 2 adds 5 every 2 seconds. Salary is capped at salaryMaximum every
 * frame, before any payment.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonetarySystemController : MonoBehaviour {
    public Text moneyText;
    public int money;
    public int salary;
    public int salaryMaximum;
    public Text salaryText;
    public float countDownTime;
    public float countDown;
    bool updating;
	// Use this for initialization
	void Start () {
        money = 0;
        moneyText.text = money.ToString();
        salaryText.text = salary.ToString();
	}
	
	// Update is called once per frame
	void Update () {
        
        moneyText.text = money.ToString();
        salaryText.text = salary.ToString();

        countDown -= Time.deltaTime;

        if (salary >= salaryMaximum)
        {
            salary = salaryMaximum;
        }

        if(countDown <= 0f)
        {
            countDown = countDownTime;
            money += salary;
        }
	}
}
