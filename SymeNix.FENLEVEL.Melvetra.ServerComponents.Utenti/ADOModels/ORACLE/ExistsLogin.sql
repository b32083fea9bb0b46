SELECT COUNT(*) FROM Login WHERE UPPER(Login) = UPPER(:Login) AND IdLogin <> NVL(:IdLogin, -1)
