/*
 * Keeps the player's currencies and items in PlayerPrefs and buys store items with gold. Gold,
 * gems, armor and medkits each live under a fixed key; the adders clamp negative amounts to zero,
 * and UpdateUI refreshes the medkit and armor labels after each change. Inventory type index 1
 * holds weapons: ownership is tracked per sub-item under "Weapon_Sub_Item" + index and shown by
 * UpdateGunStatus, while every other type adds its quantity to the key named by _PlayerPrefesKey.
 * ItemClicked stores the purchase result in Constants.isValidPurchase and then asks Store_ScreenUI
 * to show the result dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class Store_Inventroy : MonoBehaviour {

    public Text ref_Armor_Text;
    public Text ref_Madikit_Text;
    private int Parent_Index;
    private static Store_Inventroy _instance;


    void Start()
    {

        // On the first run only, grants one medkit and sets First_Time so the medkit is not
        // granted again.
        if (PlayerPrefs.GetInt("First_Time", 0) == 0)
        {
            Set_Madikit(1);
            PlayerPrefs.SetInt("First_Time", 1);
        }
        Game_Controller.Instance.ref_Store_Inventory = this;
        UpdateUI();
        // Weapon sub-items 0 and 1 are marked owned on every start, so ref_Inventory_Types[1] must
        // have at least two entries.
        for (int i = 0; i < 2; i++)
        {
            Set_WeaponsList(i);
            string unlockedWeaponString = ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].inventory_Sub_name;
            unlockWeapon(unlockedWeaponString);
            UpdateGunStatus();
        }
    }

    void OnEnable()
    {
        UpdateGunStatus();
    }

    public void Set_Total_Gold(int GoldValue)
    {
        // A negative amount becomes 0, so this can only add; e.g. 100 gold with -50 stays 100.
        if (GoldValue <= 0)
        {
            GoldValue = 0;
        }
        PlayerPrefs.SetInt("Gold", Get_Total_Gold() + GoldValue);
        UpdateUI();
    }

    public void Consume_Total_Gold(int GoldValue)
    {
        if (GoldValue <= 0)
        {
            GoldValue = 0;

        }
        // Subtracts without checking the balance; ItemClicked checks isValidPurchase first, e.g.
        // 500 gold minus a price of 300 leaves 200.
        PlayerPrefs.SetInt("Gold", Get_Total_Gold() - GoldValue);

        UpdateUI();
        Debug.Log("updated gold value");
    }
    public int Get_Total_Gold()
    {
        return PlayerPrefs.GetInt("Gold", 0);

    }


    public void Set_Total_Gems(int GemsValue)
    {
        if (GemsValue <= 0)
        {
            GemsValue = 0;
        }
        PlayerPrefs.SetInt("Gems", Get_Total_Gems() + GemsValue);
        UpdateUI();
    }
    public int Get_Total_Gems()
    {
        return PlayerPrefs.GetInt("Gems", 0);
    }




    private void UpdateUI()
    {
        ActionHandler.Update_UI();
        ref_Madikit_Text.text = Get_Madikit().ToString();
        ref_Armor_Text.text = Get_Armor().ToString();
    }

    public void Set_Inventory(string key, int quantity)
    {
        // Adds quantity to whatever count is stored under key, starting from 0 if nothing is
        // stored.
        PlayerPrefs.SetInt("" + key, PlayerPrefs.GetInt("" + key, 0) + quantity);
        UpdateUI();
    }


    [Serializable]
    public class Inventory_Types
    {
        public string inventory_name;
        public string _PlayerPrefesKey;
        public Inventory_subTypes[] ref_Inventory_Sub_Types;
    }


    [Serializable]
    public class Inventory_subTypes
    {
        public string inventory_Sub_name;
        public Button ref_obj;
        public Text equipped_text;
        public Text ref_quantityText;
        public Text ref_priceText;
        public int price;
        public int quantity;
    }

    /// <summary>
    /// Position in this array matters, because Store_ScreenUI passes its panel index as the type
    /// index.
    /// </summary>
    public Inventory_Types[] ref_Inventory_Types;



    [Serializable]
    public class ref_IAP_Meta
    {
        public string Product_Name;
        public int Product_Price;
        public int Product_Quantity;
    }

    public ref_IAP_Meta[] ref_IAP_Data;


    /// <summary>
    /// An item is affordable when gold equals the price, e.g. 300 gold buys an item priced 300.
    /// </summary>
    public bool isValidPurchase(int price)
    {
        if (Get_Total_Gold() >= price)
        {
            return true;
        }
        else
            return false;


    }

    

    public void unlockWeapon(string unlockedWeaponString)
    {


        // This name key is separate from the "Weapon_Sub_Item" keys that UpdateGunStatus and
        // Is_Weapons_Already_Purchased read.
        PlayerPrefs.SetInt(unlockedWeaponString, 1);
    }

    public void UpdateGunStatus()
    {
        for (int i = 0; i < ref_Inventory_Types[1].ref_Inventory_Sub_Types.Length; i++)
        {
            // An owned weapon gets a non-interactable button and shows its equipped label; unowned
            // weapons stay clickable.
            if (Get_Weapon_Status(i) == 1)
            {
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = false;
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = true;
            }
            else
            {
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = true;
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = false;
            }
        }
    }

    public void ItemClicked(int Parent_Index, int Child_Index)
    {
        int price = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].price;
        int quantity = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].quantity;
        string item_name = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].inventory_Sub_name;
        string Inventory_Type = ref_Inventory_Types[Parent_Index]._PlayerPrefesKey;


        // Type 1 is weapons: a weapon that is already owned and affordable matches neither branch,
        // so nothing happens and no dialog opens.
        if (Parent_Index == 1)
        {
            if (isValidPurchase(price) && !Is_Weapons_Already_Purchased(Child_Index))
            {


                Debug.Log("purchased successfully");
                Set_WeaponsList(Child_Index);
                Consume_Total_Gold(price);
                unlockWeapon(item_name);
                Constants.isValidPurchase = true;
                UpdateGunStatus();
                Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
            else if(!isValidPurchase(price))
            {
                Debug.Log("purchased failed");
                Constants.isValidPurchase = false;
                Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
        }


        // Other types can be bought again and again; each purchase adds the configured quantity
        // under the type's key.
        if (Parent_Index != 1)
        {
            if (isValidPurchase(price))
            {
                Consume_Total_Gold(price);
                Set_Inventory(Inventory_Type, quantity);
                Constants.isValidPurchase = true;
                Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
            else
            {
                Constants.isValidPurchase = false;
                Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
        }
    }

    public void Set_Armor(int value)
    {
        if (value <= 0)
        {
            value = 0;
        }
        PlayerPrefs.SetInt("Armor", Get_Armor() + value);
        UpdateUI();
    }

    public int Get_Armor()
    {

        return PlayerPrefs.GetInt("Armor", 0);
    }

    public void Set_Madikit(int value)
    {
        if (value <= 0)
        {
            value = 0;
        }
        PlayerPrefs.SetInt("Madikit", Get_Madikit() + value);
        UpdateUI();
    }

    public int Get_Madikit()
    {

        return PlayerPrefs.GetInt("Madikit", 0);
    }


    public bool Consume_Madikit()
    {
        // Returns false and stores 0 when there is no medkit to use; going from 1 to 0 consumes one.
        int MadikitNum = Get_Madikit() - 1;
        if(MadikitNum >= 0)
        {
            PlayerPrefs.SetInt("Madikit", MadikitNum);
            return true;
        }
        else
        {
            MadikitNum = 0;
            PlayerPrefs.SetInt("Madikit", MadikitNum);
            return false;
        }
    }



    /// <summary>
    /// Marks weapon sub-item c_Index as owned; nothing in this class clears the flag.
    /// </summary>
    public void Set_WeaponsList(int c_Index)
    {
        PlayerPrefs.SetInt("Weapon_Sub_Item" + c_Index, 1);
    }

    

    public bool Is_Weapons_Already_Purchased(int c_Index)
    {
        if (Get_Weapon_Status(c_Index) == 0)
            return false;
        else
            return true;
    }


    public int Get_Weapon_Status(int i)
    {
        return PlayerPrefs.GetInt("Weapon_Sub_Item" + i, 0);
    }
}
