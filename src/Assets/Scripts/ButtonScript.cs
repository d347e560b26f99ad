using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
    private Attack att;
    public Button boto;

    // Start is called before the first frame update
    void Start()
    {
       boto.GetComponent<Button>().onClick.AddListener(Clicat);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetButton(Attack att)
    {
        this.att = att;
        boto.GetComponentInChildren<Text>().text = att.name;
    }

    void Clicat()
    {
        // The attacker is read from the turn order at click time, so it is whoever's turn it is
        // when clicked.
        GameController.attacker = GameController.turnOrder[GameController.actualTurn].chara;
        GameController.actionSelected = att;
    }

}
