/*
 * Runs one of several interactions when the player presses E while standing in this trigger,
 * choosing it by the operation string. Update collects E presses into pressed, and FixedUpdate
 * latches them into pressedThisStep, which OnTriggerStay2D reads in the physics step that follows.
 * OpenInteraction maps the name to a code through interactionList, which Start fills, and a switch
 * then calls the matching handler. The tap handler spawns prefab, the breed machine handler calls
 * BreedMachine.Create on another object, and the pasta handler fires an animation on this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public GameObject tap;
    public GameObject breedMachine;
    public Transform prefab;
    public GameObject position;
    /// <summary>
    /// Each entry pairs a name with the code that the switch in OpenInteraction uses; an entry's
    /// code is the list count at the moment it is added.
    /// </summary>
    public List<InteractionClass> interactionList = new List<InteractionClass>();
    /// <summary>
    /// Name looked up in interactionList when the player interacts; it is public so each instance
    /// can name its own interaction.
    /// </summary>
    public string operation;
    bool pressed, pressedThisStep;
    
    void Start()
    {
        // Starting from an empty list, this gives tap 0, pasta 1, breedMachine 2, spoon 3, owen 4
        // and flour 5, matching the switch cases; entries already present would shift every code
        // except tap's.
        interactionList.Add(new InteractionClass { interactionCode = 0, interactionName = "tap" });
        interactionList.Add(new InteractionClass { interactionCode = interactionList.Count, interactionName = "pasta" });
        interactionList.Add(new InteractionClass { interactionCode = interactionList.Count, interactionName = "breedMachine" });
        interactionList.Add(new InteractionClass { interactionCode = interactionList.Count, interactionName = "spoon" });
        interactionList.Add(new InteractionClass { interactionCode = interactionList.Count, interactionName = "owen" });
        interactionList.Add(new InteractionClass { interactionCode = interactionList.Count, interactionName = "flour" });
    }

    void Update()
    {
        // ORing keeps a press seen in any frame until the next FixedUpdate, even if several frames
        // pass between physics steps.
        pressed |= Input.GetKeyDown(KeyCode.E);
    }

    void FixedUpdate()
    {
        // Latch the press for this physics step and clear the accumulator, so one press reaches
        // the trigger callbacks of only one step.
        pressedThisStep = pressed;
        pressed = false;
    }
    /// <summary>
    /// A linear search with no early exit, so with duplicate names the last entry wins; a name not
    /// in the list returns 0, which OpenInteraction treats as tap.
    /// </summary>
    int InteractionCode(string _interactionName)
    {
        
        int interactionCode = 0;

        for (int i = 0; i < interactionList.Count; i++)
        {

            
            if (interactionList[i].interactionName == _interactionName)
            {
                
                interactionCode = interactionList[i].interactionCode;
            }
            

        }
        
        return interactionCode;
    }
    public void OpenInteraction(string interactionName)
    {
        // A code with no case falls through the switch and does nothing.
        switch (InteractionCode(interactionName))
        {
            case 0:
                TapInteraction();
                break;
            case 1:
                PastaInteraction();
                break;
            case 2:
                BreedMachineInteraction();
                break;
            case 3:
                SpoonInteraction();
                break;
            case 4:
                OwenInteraction();
                break;
            case 5:
                FlourInteraction();
                break;
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        // The press is checked first, so the tag comparison only runs in steps where E was
        // pressed.
        if(pressedThisStep)
        {
            if (col.gameObject.tag == "Player")
            {
                OpenInteraction(operation);
            }
        }
       
    }
    public void CreateObject()
    {
        // Spawns prefab at position's world position with no rotation; each tap interaction adds
        // another instance.
        Instantiate(prefab, position.transform.position, Quaternion.identity);
    }
    public void BreedMachineInteraction()
    {
        breedMachine.GetComponent<BreedMachine>().Create();
    }
    public void TapInteraction()
    {
        CreateObject();
    }
    public void PastaInteraction()
    {
        Debug.Log("Girdi");
        this.gameObject.GetComponent<Animator>().SetTrigger("PastaDrap");
    }
    public void SpoonInteraction()
    {
        
    }
    public void OwenInteraction()
    {
        
    }
    public void FlourInteraction()
    {
        
    }
    IEnumerator Timer(int time)
    {
        yield return new WaitForSeconds(time);
    }

}
public class InteractionClass
{
    public int interactionCode { get; set; }
    public string interactionName { get; set; }
}
